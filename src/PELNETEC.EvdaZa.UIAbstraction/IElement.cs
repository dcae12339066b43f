using PELNETEC.EvdaZa.DataAbstraction;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;


namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Element data web interface
            /// </summary>
            public interface IElement
            {
                
                /// <summary>
                /// Actual constructed class of the Actual element.
                /// This has same object reference as that of layout data.
                /// It is just type cast. 
                /// So no need to worry about the change in actual element will cause chnage in data. which is completelt Dependency free
                /// </summary>
                ILayoutElement ElementData { get; set; }

                /// <summary>
                /// initializes the element data with the given dtata
                /// </summary>
                /// <param name="data"></param>
                void InitializeLayoutElementData(ILayoutElement data);

                /// <summary>
                /// Get Actual Framework element
                /// </summary>
                FrameworkElement Element { get; }

                /// <summary>
                /// A shape or control which reprents Modules actual color
                /// </summary>
                Shape ModuleColorBar { get; set; }
                /// <summary>
                /// TextBlock showing the Actual name of Module
                /// </summary>
                TextBlock ModuleName { get; set; }
                /// <summary>
                /// TextBlock showing the Actual number of the Module
                /// </summary>
                TextBlock ModuleNumber { get; set; }
                /// <summary>
                /// TextBlock showing the Module type
                /// </summary>
                TextBlock ModuleType { get; set; }
                /// <summary>
                /// TextBlock showing the Module Status
                /// </summary>
                TextBlock ModuleStatus { get; set; }
                /// <summary>
                /// Gives the horizontal ofset of the actual element to draw a Connector
                /// </summary>
                double GetConnectionHorizontalOffset { get; }
                /// <summary>
                /// Gives the vertical ofset of the actual element to draw a Connector
                /// </summary>
                double GetConnectionVerticalOffset { get; }
                /// <summary>
                /// UIelement which will show Status data of the Actual Module
                /// </summary>
                IStatusPage ElementStatusPage { get; set; }

                /// <summary>
                /// Parent virtual canvas in which actual element is present
                /// </summary>
                IVirtualCanvas VisualParent { get; set; }
                /// <summary>
                /// Actual size of the Element in UI
                /// </summary>
                Size ElementSize { get; }
                /// <summary>
                /// Rack number of rack in which actual module exist
                /// </summary>
                string RackNumber { get; }
                /// <summary>
                /// Changes the ui of Module to @true represt on state and @false to off state
                /// </summary>
                /// <param name="isOn">If @true doesplay module status on else off</param>
                void ChangeModuleStatus(bool? isOn);

                /// <summary>
                /// Displays the power supply page of the module
                /// </summary>
                void DisplayPowerSupply();
            }
        }

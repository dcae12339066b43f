using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common.Utilities;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen
{
    /// <summary>
    /// The CANopenBase class provides a base element for CAN Open devices.
    /// </summary>
    public class CANopenBase : UserControl, IElement
    {
        #region public fields

        #region IElement implementation

        /// <summary>
        /// get or sets element data
        /// </summary>
        public ILayoutElement ElementData { get; set; }

        /// <summary>
        /// Interface method implementation
        /// </summary>
        /// <param name="data"></param>
        public void InitializeLayoutElementData(ILayoutElement data)
        {
            // do nothing 
        }

        /// <summary>
        /// get the framework element object
        /// </summary>
        public FrameworkElement Element
        {
            get { return this; }
        }

        /// <summary>
        /// get or set the module color bar
        /// </summary>
        public Shape ModuleColorBar { get; set; }

        /// <summary>
        /// get or set the module name
        /// </summary>
        public TextBlock ModuleName { get; set; }

        /// <summary>
        /// get or set the module number
        /// </summary>
        public TextBlock ModuleNumber { get; set; }

        /// <summary>
        /// get or set the module type
        /// </summary>
        public TextBlock ModuleType { get; set; }

        /// <summary>
        /// get or set the module status
        /// </summary>
        public TextBlock ModuleStatus { get; set; }

        /// <summary>
        /// Get the connection horizontal offset
        /// </summary>
        public double GetConnectionHorizontalOffset
        {
            // The connection point is centred horizontally, for example 30 for a control 60 wide.
            get { return Width / 2; }
        }

        /// <summary>
        /// Get the connection vertical offset
        /// </summary>
        public double GetConnectionVerticalOffset
        {
            // The connection point sits 10 units above the bottom edge, so a control shorter than
            // 10 gives a negative offset.
            get { return Height - 10; }
        }

        /// <summary>
        /// get or set the mouse select status page
        /// </summary>
        public IStatusPage ElementStatusPage { get; set; }

        /// <summary>
        /// Get or set the visual parent of this element
        /// </summary>
        public IVirtualCanvas VisualParent { get; set; }

        /// <summary>
        /// Get the element bounds
        /// </summary>
        public Size ElementSize
        {
            // Width and Height are NaN until they are set explicitly, and then this size is NaN as
            // well.
            get { return new Size(Width, Height); }
        }

        /// <summary>
        /// Get or set rack index
        /// </summary>
        public string RackNumber
        {
            get
            {
                // CANopen devices have no rack, so the rack index is always reported as "-1" and
                // assignments are ignored.
                return "-1";
            }
            set
            {
                //Do nothing since there is no rack
            }
        }

        /// <summary>
        /// Change the ac status
        /// </summary>
        /// <param name="isOn"></param>
        public void ChangeModuleStatus(bool? isOn)
        {
            //Do nothing since there is no AC status
        }

        /// <summary>
        /// Change the run status
        /// </summary>
        /// <param name="isOn"></param>
        public void ChangeModuleRunStatus(bool? isOn)
        {
            //Do nothing since there is no run status
        }

        /// <summary>
        /// Show Context menu for this element.
        /// </summary>
        public bool ShowContextMenu { get; set; }

        /// <summary>
        /// Display the power supply module
        /// </summary>
        public void DisplayPowerSupply()
        {
            //do nothing since there is no power supply
        }

        /// <summary>
        ///  get or set the power supply status page
        /// </summary>
        public IStatusPage PowerSupplyStatusPage { get; set; }
        #endregion
        #endregion

        #region constructors
        /// <summary>
        /// Initializes an instance of CANopenBase
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="parent"></param>
        protected CANopenBase(ILayoutElement elem, IVirtualCanvas parent)
        {
            // SetToolTip reads ElementData, so this assignment has to come before it.
            ElementData = elem;
            VisualParent = parent;
            Cursor = System.Windows.Input.Cursors.Hand;
            // The tooltip is built here, so ElementData must already be assigned when it runs, and
            // a null element fails at this call.
            SetToolTip();

        }
        #endregion

        #region private methods
        /// <summary>
        /// Sets the device's tooltip.
        /// </summary>
        private void SetToolTip()
        {
            StringBuilder tooltip = SetCommonTooltip.SetCommonToolTip(ElementData);
            // ElementData must also implement ILayoutDataInfoManupulator, otherwise this cast
            // throws.
            string deviceRef = DiagnosticsResource.IsAttributePresent(
                ((ILayoutDataInfoManupulator)ElementData).NodeInfo, DiagnosticsAttribute.DeviceReference);
            // Without a device reference the tooltip holds only the common text.
            if (deviceRef != null)
            {
                // The reference is followed by a space and then its description, for example "REF
                // desc".
                tooltip.Append(deviceRef + " ");
                tooltip.Append(DeviceRef.DeviceReference.GetDescription(deviceRef));
            }
            SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(tooltip.ToString(), null));
        }
        #endregion
    }
}

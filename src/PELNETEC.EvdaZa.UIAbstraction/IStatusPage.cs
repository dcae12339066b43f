using System;
using PELNETEC.EvdaZa.DataAbstraction;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Statuspage data and UI viwe abstraction 
            /// </summary>
            public interface IStatusPage
            {
                /// <summary>
                /// Number of display body in the whole Statuspage
                /// </summary>
                int NumOfDisplayBody { get; set; }

                /// <summary>
                /// Kind of device the page shows; the page creator lays the body out for it
                /// </summary>
                DeviceType TypeOfDevice { get; set; }

                /// <summary>
                /// True for a diagnostic page, false for the power supply page
                /// </summary>
                bool IsDianostic { get; set; }

                /// <summary>
                /// Display blocks of the two halves of a digital bit grid
                /// </summary>
                FrameworkElement[] DigitalDisplayBlock1 { get; set; }
                FrameworkElement[] DigitalDisplayBlock2 { get; set; }

                int NumOfRowsInDisplayBody(int displayBodyNum);
                void CreateDeviceSpecificBody(Grid currentGrid);
                void SetTextProperty(TextBox t);
                void ResetCounters();

                /// <summary>
                /// Body colour of Display body
                /// All char of Display body will always have same brush colour
                /// </summary>
                Brush[] DisplayBodyBrush { get; set; }
                /// <summary>
                /// Border colour of Display body
                /// All border chars of Display body will always have same brush colour
                /// </summary>
                Brush[] DisplayBodyBorderBrush { get; set; }
                /// <summary>
                /// Colour of separator seperating the Columns in Display Body
                /// All chars of separator will always have same brush colour
                /// </summary>
                Brush[] DisplayColumnSeparatorBrush { get; set; }
                /// <summary>
                /// String of the Label will display on top at of Display body
                /// </summary>
                string[] DisplayBodyHeader { get; set; }

                /// <summary>
                /// Indicates if header is placed on top or left side
                /// @True : header will be in Top position
                /// @False: header will be in Left position
                /// </summary>
                bool[] IsHeaderOnTop { get; set; }

                /// <summary>
                /// No of Columns placed as data field in a Perticular Displey body.
                /// No 2 or more displays body will have same no of coluns
                /// </summary>
                /// <param name="displayBodyNum"></param>
                /// <returns></returns>
                int NumOfColumnsInDisplayBody( int displayBodyNum);
                /// <summary>
                /// Number of tabular field elements placed in corresponding column of corresponding Disply body
                /// Each column of a Diaply body have fixed no of Tabular fields.
                /// </summary>
                /// <param name="colNum"></param>
                /// <param name="displayBodyNum"></param>
                /// <returns></returns>
                int NumOfElementInColumn(int colNum, int displayBodyNum);

                /// <summary>
                /// Status Page present or not
                /// True : Status page drawn collapsed mode
                /// False: Status page drawn in expanded mode
                /// Initially false
                /// </summary>
                bool IsCollapsed { get;set; }
                /// <summary>
                /// True : Status page drawn in full screen mode
                /// False: Status page drawn in expanded mode and normal mode
                /// </summary>
                bool IsInFullScreenMode { get; set; }
                /// <summary>
                /// Sets the Parent of statuspage to a virtual canvas/ Panel.
                /// in Normal and Collapsed mode, it will be Virtual canvas
                /// in full screen mode, status page will be child of Scaling panel
                /// </summary>
                /// <param name="scalingcanvas"></param>
                void SetParent(Panel scalingcanvas);

                /// <summary>
                /// Timer that drives periodic polling of the controller while communication runs.
                /// </summary>
                DispatcherTimer Timer { get; set; }

                /// <summary>
                /// The label and display value arrays for one column of one display body; Labels
                /// and DisplayValues are expected to line up index by index.
                /// </summary>
                string[] Labels(int colnum, int displayBodyNum);
                /// <summary>
                /// Raw values received from the controller, filled by FillStatusData.
                /// </summary>
                string[] Values{get;set;}

                /// <summary>
                /// Layout data of the module whose status this page shows.
                /// </summary>
                ILayoutElement ElementData { get; set; }
                string RackNumber { get; set; }

                /// <summary>
                /// The control that is actually drawn, and the button that switches to full screen
                /// mode.
                /// </summary>
                UserControl Statuspage { get; set; }
                Button FullScreenButton { get; set; }
                string HeaderText { get; set; }

                /// <summary>
                /// Applies the page's shared text formatting to the given TextBlock.
                /// </summary>
                void SetTextProperty(TextBlock t);

                void FillStatusData();

                /// <summary>
                /// Slot of the module in its rack, kept as a string like RackNumber.
                /// </summary>
                string SlotNumber { get; set; }
                /// <summary>
                /// Marks the module as an I/O device, which may change which status data is shown.
                /// </summary>
                bool IsIODevice { get; set; }
            }

            /// <summary>
            /// Factory that builds the status page for a layout element in a given rack; status is
            /// the initial on or off state of the module.
            /// </summary>
            public interface IStatusPageProvider
            {
                IStatusPage GetStatusPage(ILayoutElement data, string rackNumber, bool status, bool isEthernet, bool isCanOpen, TextBlock modulestatustxtbox, bool isPCMCIA = false, bool isTerminalPort = false, bool isFIPIO = false);
            }
        }

/*
 * Builds a module status page with three indicator labels and a two-column fault grid, then keeps
 * it updated by polling. The constructor takes the rack and slot from the layout element and
 * builds a localized header. It describes two display bodies through the Get… overrides, calls
 * CreateStatusPage and starts DataFetchTimer last. FillData creates the value boxes once and calls
 * SetValue. SetValue sends an LED request and, when the exchange interval allows, an IO exchange
 * request. HandleCommunicationResult decodes the returned status word into four Yes/No boxes and
 * restarts the timers, so polling continues.
 */
using System.Collections.Generic;
using System.Windows.Media;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Windows.Controls;
using System;
using CS = PELNETEC.EvdaZa.Common.DiagnosticsResource;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.UI.Premium.Resources;
using PELNETEC.EvdaZa.Resources.Premium;

namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    /// <summary>
    /// This the common status page for level 2 displays
    /// </summary>
    public sealed class GenericBannerStatusPage : StatusPageBasePremium
    {
        /// <summary>
        /// Selects the FIPIO header format and turns off the slot shift applied to XPS and
        /// second-slot motion modules.
        /// </summary>
        private readonly bool _isFIPIO = false;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">ILayoutElement</param>
        /// <param name="rackNumber">String</param>
        /// <param name="isFIPIO">bool</param>
        public GenericBannerStatusPage(ILayoutElement data, string rackNumber, bool isFIPIO)
            : base(data, rackNumber)
        {
            ElementData = data;
            MaxEntries = 4;
            // A rack of "-1" is shown as "0"; any other value is shown as given.
            RackNumber = ((rackNumber == "-1") ? "0" : rackNumber);
            _isFIPIO = isFIPIO;
            // Uses the layout position as the slot, or "1" when the node has no "Pos" entry.
            SlotNumber = ((ILayoutDataInfoManupulator)ElementData).NodeInfo.ContainsKey("Pos") == true ? ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Pos"] : "1";
            string deviceRef = ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"];

            // The polling interval is the global IO exchange delay, so this page polls at the same
            // rate as the IO exchange limit.
            DataFetchTimer.Interval = GlobalStatusInfo.IOExchangeDelay;

            if (!_isFIPIO)
            {
                if (DeviceRef.DeviceReference.IsXPSModule(deviceRef) || DeviceRef.DeviceReference.IsMotionSecondSlotModule(deviceRef))
                {
                    // These modules are shown one slot higher, e.g. Pos "3" becomes "4"; int.Parse
                    // throws if Pos is not numeric.
                    int idx = int.Parse(SlotNumber) + 1;
                    SlotNumber = idx.ToString();
                }
            }

            // There is one brush per display body, matching NumOfDisplayBody = 2 set below.
            DisplayBodyBrush = new Brush[] { CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush,
                                             CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush
                                           };

            // we need this not to get default header color for Level 2 displays
            DisplayBodyBorderBrush = null;
            DisplayColumnSeparatorBrush = null;
            DisplayBodyHeader = null;
            IsHeaderOnTop = null;
            // Captions for the three ellipses shown on the page.
            EllipseText = new string[] { "RUN", "ERR", "I/O" };

            // busDrop[0] is the bus number; busDrop[1] is the drop number or FIPIO connection
            // point, and is null when there is none.
            string[] busDrop = DiagnosticsResource.FindBusDropNumber(data);

            if (!_isFIPIO)
            {
                // Without a drop the header reads "Ref : Bus b Rack r Slot s", with the words
                // taken from the language dictionary.
                if (busDrop[1] == null)
                {
                    HeaderText = deviceRef + " : "
                          + LanguageSpecificResourceLoader.Dictionary["Bus"] + " "
                          + busDrop[0] + " "
                          + LanguageSpecificResourceLoader.Dictionary["Rack"] + " "
                          + RackNumber + " "
                          + LanguageSpecificResourceLoader.Dictionary["Slot"] + " "
                          + SlotNumber;
                }
                else
                {
                    HeaderText = deviceRef + " : "
                            + LanguageSpecificResourceLoader.Dictionary["Bus"] + " "
                            + busDrop[0] + " "
                            + LanguageSpecificResourceLoader.Dictionary["Drop"] + " "
                            + busDrop[1] + " "
                            + LanguageSpecificResourceLoader.Dictionary["Rack"] + " "
                            + RackNumber + " "
                            + LanguageSpecificResourceLoader.Dictionary["Slot"] + " "
                            + SlotNumber;
                }
            }
            else
            {
                // For FIPIO, the header is only assigned when a connection point exists; otherwise
                // HeaderText keeps whatever value it already had.
                if (busDrop[1] != null)
                {
                    // The module number shown is the value DiagnosticsResource.IsAttributePresent
                    // returns for DROP_NUM on this node.
                    HeaderText = deviceRef + " : "
                               + LanguageSpecificResourceLoader.Dictionary["Connection_Point"] + " "
                               + busDrop[1] + " "
                               + LanguageSpecificResourceLoader.Dictionary["Rack"] + " "
                               + RackNumber + " "
                               + LanguageSpecificResourceLoader.Dictionary["Module"] + " "
                               + DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)data).NodeInfo, DiagnosticsAttribute.DROP_NUM);
                }
            }
            // Two bodies, matching the layout overrides, which answer only for bodies 1 and 2.
            NumOfDisplayBody = 2;

            // The page is built after every layout property above is set, and the timer starts
            // only once the page exists.
            CreateStatusPage(this);

            DataFetchTimer.Start();
        }

        /// <summary>
        /// Initializes the text property of message to be diplayed
        /// </summary>
        /// <param name="t"></param>
        protected override void InitializeTextProperty(TextBlock t)
        {  
        }

        /// <summary>
        /// Returns labels on basis of number of display body and column number
        /// </summary>
        /// <param name="colnum"></param>
        /// <param name="displayBodyNum"></param>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            // Body 1 has three columns with one empty label each. Body 2 holds four fault
            // captions, two per column. Any other body or column gets null.
            switch (displayBodyNum)
            {
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            return (new[] { "" });
                        case 2:
                            return (new[] { "" });                        
                        case 3:
                            return (new[] { "" });
                        default:
                            return null;
                    }
                case 2:
                    switch (colnum)
                    {
                        case 1:
                            // The four captions in body 2 line up with the four value boxes that
                            // HandleCommunicationResult fills from status bits 0, 1, 2 and 5.
                            return (new [] { ((LanguageSpecificResourceLoader.Dictionary["Internal_fault"]).ToString()), ((LanguageSpecificResourceLoader.Dictionary["Communication_Fault_with_CPU"]).ToString()) });
                        case 2:
                            return (new [] { ((LanguageSpecificResourceLoader.Dictionary["Connector_Fault"]).ToString()), ((LanguageSpecificResourceLoader.Dictionary["Configuration_Fault"]).ToString()) });                        
                        default:
                            return null;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Overridden method providing number of columns in diffrent display body
        /// </summary>
        /// <param name="displayBodyNum"></param>
        /// <returns></returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            // Body 1 has 3 columns and body 2 has 2; -1 marks a body that does not exist.
            switch (displayBodyNum)
            {
                case 1:
                    return (3);
                case 2:
                    return (2);
                default:
                    return (-1);
            }
        }

        /// <summary>
        /// Overridden method providing number of elements in diffrent columns in diffrent display body
        /// </summary>
        /// <param name="colNum"></param>
        /// <param name="displayBodyNum"></param>
        /// <returns></returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            // Body 1 columns hold labels only (0 entries). Body 2 has 2 entries per column, which
            // gives the 4 boxes that MaxEntries = 4 creates.
            switch (displayBodyNum)
            {
                case 1:
                    switch (colNum)
                    {
                        case 1:
                            return (0);
                        case 2:
                            return (0);
                        case 3:
                            return (0);
                        default:
                            return (-1);
                    }
                case 2:
                    switch (colNum)
                    {
                        case 1:
                            return (2);
                        case 2:
                            return (2);
                        default:
                            return (-1);
                    }
                default:
                    return (-1);
            }
        }

        /// <summary>
        /// Handles the communication callback
        /// </summary>
        /// <param name="result"></param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // While the page is collapsed, replies are dropped and neither timer is restarted
            // here.
            if (!IsCollapsed)
            {
                // A reply keyed by this page is the status word from the RBIOExchange request sent
                // in SetValue.
                if (result.Key == this)
                {
                    if (result.Value != null)
                    {
                        try
                        {
                            // Each box shows Yes when its bit is set. Example: statusWord 33
                            // (0x21) has bits 0 and 5 set, giving Yes, No, No, Yes. A non-numeric
                            // or empty reply throws and is passed to ExceptionHandler.
                            int statusWord = int.Parse(result.Value[0].Value);
                            ((TextBox)DisplayBlocks[0]).Text = ((statusWord & 0x01) == 0x01) ? (LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString() : (LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                            ((TextBox)DisplayBlocks[1]).Text = ((((statusWord >> 1) & 0x01) == 0x01)) ? (LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString() : (LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                            ((TextBox)DisplayBlocks[2]).Text = ((((statusWord >> 2) & 0x01) == 0x01)) ? (LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString() : (LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                            ((TextBox)DisplayBlocks[3]).Text = ((((statusWord >> 5) & 0x01) == 0x01)) ? (LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString() : (LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                        }
                        catch (Exception w)
                        {
                            ExceptionHandler.HandleException(w);
                        }
                    }
                    // The timer is restarted even when Value is null or parsing fails, so one bad
                    // reply does not stop polling.
                    RestartTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
                {
                    // A reply keyed by the GlobalLEDState string carries LED state and is handled
                    // separately from the status word.
                    if (result.Value != null)
                    {
                        ProcessLEDRequest(result);
                    }
                    // The LED timer is restarted whether or not the reply carried data.
                    RestartLEDTimer();
                }
            }
        }

        /// <summary>
        /// Calls communication request method
        /// </summary>
        private void SetValue()
        {
            // The LED request is sent on every call, whether or not an IO exchange is due.
            SendLEDRequest();
            RequestCounter = 1;

            if (IsIOExchangeTimeLimitReached())
            {
                ushort bus, drop, rack, slot, subslot;
                // The bus-level address of the module comes from its layout element. subslot is
                // read but not sent.
                DeviceRef.DeviceReference.FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot, ElementData);
                // The subslot argument is 0, and this page is passed as the requester, so
                // HandleCommunicationResult recognises the reply by result.Key == this.
                Communication.HandleRequest.RBIOExchange(bus, drop, rack, slot, 0, this);
            }
            else
            {
                // No exchange is due yet: the next tick tries again, so polling does not stop.
                RestartTimer();
            }
        }

        /// <summary>
        /// Fills data with new data recieved
        /// </summary>
        protected override void FillData()
        {
            if (!IsCollapsed)
            {
                // The value boxes are created only on the first call and reused afterwards.
                if (DisplayBlocks == null)
                {
                    InitializeDisplayBoxes(MaxEntries);
                }

                // Values gets a fresh 4-element array on every call.
                Values = new string[MaxEntries];

                SetValue();
            }
        }
    }
}

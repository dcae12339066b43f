/*
 * Shows a fixed message for a module position, for example a module that differs from the
 * configured one. The message is supplied by the caller. The constructor takes the rack and slot
 * from the layout element and builds one of three header formats. It lays out one body whose
 * single column holds the message as its only label and has no value boxes, then starts
 * DataFetchTimer. FillData and HandleCommunicationResult are empty, so the page shows only its
 * header and message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.UI.Premium.Resources;
using PELNETEC.EvdaZa.Resources.Premium;

namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    /// <summary>
    /// This handles diagnostics for Missing Module (Invalid Module Present)
    /// </summary>
    public class ModulePresenceStatusPage : StatusPageBasePremium
    {
        /// <summary>
        /// The text returned as the only label of body 1, column 1; GetLabels reads it at that
        /// point, so it is set in the constructor before CreateStatusPage.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">ILayoutElement</param>
        /// <param name="rackNumber">String</param>
        /// <param name="errorMessage">String</param>
        public ModulePresenceStatusPage(ILayoutElement data, string rackNumber, string errorMessage, bool isFIPIODevice = false)
            : base(data, rackNumber)
        {
            ElementData = data;
            ErrorMessage = errorMessage;
            // No value boxes, matching the zero element count in GetNumOfElementInColumn.
            MaxEntries = 0;

            // A rack of "-1" is shown as "0".
            RackNumber = ((rackNumber == "-1") ? "0" : rackNumber);

            // The slot is the layout position, defaulting to "1" when "Pos" is absent.
            SlotNumber = ((ILayoutDataInfoManupulator)ElementData).NodeInfo.ContainsKey("Pos") == true ? ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Pos"] : "1";
            string deviceRef = ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"];
            // Unlike GenericBannerStatusPage, this shift also applies to FIPIO devices, e.g. Pos
            // "5" becomes "6".
            if (DeviceRef.DeviceReference.IsXPSModule(deviceRef) || DeviceRef.DeviceReference.IsMotionSecondSlotModule(deviceRef))
            {
                SlotNumber = (int.Parse(SlotNumber) + 1).ToString();
            }

            DisplayBodyBorderBrush = null;
            DisplayColumnSeparatorBrush = null;
            DisplayBodyHeader = null;
            IsHeaderOnTop = null;

            string[] busDrop = DiagnosticsResource.FindBusDropNumber(data);

            // Without a drop, the bus/rack/slot header is used even when isFIPIODevice is true.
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
            else if (!isFIPIODevice)
            {
                // With a drop on a non-FIPIO device, the drop number is inserted between the bus
                // and the rack.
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
            else
            {
                // For FIPIO, busDrop[1] is shown as the connection point, and the module number is
                // the DROP_NUM result from IsAttributePresent.
                HeaderText = ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"] + " : "
                        + LanguageSpecificResourceLoader.Dictionary["Connection_Point"] + " "
                        + busDrop[1] + " "
                        + LanguageSpecificResourceLoader.Dictionary["Rack"] + " "
                        + RackNumber + " "
                        + LanguageSpecificResourceLoader.Dictionary["Module"] + " "
                        + DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)data).NodeInfo, DiagnosticsAttribute.DROP_NUM);
            }

            // One body, matching the layout overrides, which answer only for body 1.
            NumOfDisplayBody = 1;

            CreateStatusPage(this);

            DataFetchTimer.Start();
        }

        /// <summary>
        /// Initializes the text property of message to be diplayed
        /// </summary>
        /// <param name="t"></param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // Both branches apply the same 15-point bold style, so every text block gets it
            // whatever its text.
            if ( t.Text == ((LanguageSpecificResourceLoader.Dictionary["Detected_Module_is_diffrent_from_the_one_configured_in_this_position"]).ToString()))
            {
                t.FontSize = 15;
                t.FontWeight = System.Windows.FontWeights.Bold;
            }
            else
            {
                t.FontSize = 15;
                t.FontWeight = System.Windows.FontWeights.Bold;
            }
        }

        /// <summary>
        /// Returns labels on basis of number of display body and column number
        /// </summary>
        /// <param name="colnum"></param>
        /// <param name="displayBodyNum"></param>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            // Only body 1, column 1 has a label, the caller's message; every other body or column
            // gets null.
            switch (displayBodyNum)
            {
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            return (new[] { ErrorMessage });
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
            // The page has a single column in body 1; -1 marks any other body.
            switch (displayBodyNum)
            {
                case 1:
                    return (1);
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
            switch (displayBodyNum)
            {
                case 1:
                    switch (colNum)
                    {
                        // The column holds only the message label and no value boxes.
                        case 1:
                            return (0);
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

        }

        /// <summary>
        /// Fills data with new data recieved
        /// </summary>
        protected override void FillData()
        {

        }
    }
}

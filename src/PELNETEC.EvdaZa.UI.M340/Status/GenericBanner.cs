/*
 * Builds a status banner for a generic M340 module and polls one diagnostic word to fill five
 * Yes/No fault fields. The constructor finds the module's memory address in its T_GEN_MOD IO
 * group, lays out two display bodies and starts the fetch timer. On each tick FillData sends an
 * LED request and then either an IO exchange or a direct read. HandleCommunicationResult turns the
 * IO exchange reply into that read, decodes the returned bits, and restarts the matching timer so
 * polling continues.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using System.Windows.Media;
using PELNETEC.EvdaZa.Resources.M340;
using PELNETEC.EvdaZa.Resources.Common;
using LanguageSpecificResourceLoader = PELNETEC.EvdaZa.Resources.M340.LanguageSpecificResourceLoader;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Common;
using System.Linq;
using PELNETEC.EvdaZa.UI.Common.Resources;

namespace PELNETEC.EvdaZa.UI.M340.Status
{
   public sealed class GenericBanner : StatusPageBaseM340
   {
      #region Private Variables

      /// <summary>
      /// Base memory address of the module's generic IO group, parsed from hex. It stays 0 when no
      /// such group exists, and reads then go to address 4.
      /// </summary>
      long _genericAddress;      

      #endregion Private Variables

      #region Constructor

      public GenericBanner(ILayoutElement data, string rackNumber)
         : base(data, rackNumber)
      {
         // Five value boxes: one in column 1 and two each in columns 2 and 3 of display body 2.
         MaxEntries = 5;
         ElementData = data;
         RackNumber = rackNumber;
         // The slot falls back to "1" when the node has no Pos entry.
         SlotNumber = (((ILayoutDataInfoManupulator)ElementData).NodeInfo.ContainsKey("Pos")) ? ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Pos"] : "1";
         DisplayBodyBrush = new Brush[] { CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush };
         DisplayBodyBorderBrush = null;
         DisplayColumnSeparatorBrush = null;
         DisplayBodyHeader = null;
         IsHeaderOnTop = null;
         EllipseText = new string[] { "RUN", "ERR", "I/O" };
         var busInfo = DiagnosticsResource.FindBusDropNumber(data);
         // When FindBusDropNumber returns no drop, the header reads "Ref : Bus b Rack r Slot s";
         // otherwise "Drop d" follows the bus. Each word comes from the localized dictionary.
         HeaderText = (busInfo[1] == null) ?
            ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " +
            busInfo[0] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber :
            ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " +
            busInfo[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busInfo[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;
         NumOfDisplayBody = 2;

         // The address has to be set before the timer starts, because every poll reads at
         // _genericAddress + 4.
         FetchAddres();
         CreateStatusPage(this);
         DataFetchTimer.Start();
      }

      private void FetchAddres()
      {
         // Picks the first IO group whose conditional-expression attribute equals T_GEN_MOD; the
         // attribute key is the enum name in lower case.
         var iogroup = ElementData.IOGroups.FirstOrDefault(t => ((ILayoutDataInfoManupulator)t).NodeInfo[DiagnosticsAttribute.CONDITIONAL_EXPRESSION.ToString().ToLower()] == "T_GEN_MOD");

         if (iogroup != null)
         {
            // AllowHexSpecifier expects bare hex digits with no 0x prefix, so a memory attribute
            // of "1A0" gives 416.
            _genericAddress = Int64.Parse(DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)iogroup).NodeInfo, DiagnosticsAttribute.MEMORY), System.Globalization.NumberStyles.AllowHexSpecifier);
         }
      }

      #endregion

      protected override void InitializeTextProperty(TextBlock t)
      {
         // The CPU communication fault label is moved to grid column 0 and spans two columns.
         if (t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Communication_Fault_with_CPU"].ToString(), StringComparison.CurrentCultureIgnoreCase))
         {
            t.SetValue(Grid.ColumnProperty, 0);
            t.SetValue(Grid.ColumnSpanProperty, 2);            
         }
      }

      #region GUI Methods

      protected override string[] GetLabels(int colnum, int displayBodyNum)
      {
         // Body 1 has three columns with empty labels and no value entries. Body 2 lists the five
         // fault labels, one per value box.
         switch (displayBodyNum)
         {
            case 1:
               switch (colnum)
               {
                  case 1:
                     return new string[] { "" };
                  case 2:
                     return new string[] { "" };
                  case 3:
                     return new string[] { "" };
                  default:
                     return null;
               }
            case 2:
               switch (colnum)
               {
                  case 1:
                     return new string[] { LanguageSpecificResourceLoader.Dictionary["Internal_fault"].ToString() };
                  case 2:
                     return new string[] { LanguageSpecificResourceLoader.Dictionary["Module_missing_"].ToString(), LanguageSpecificResourceLoader.Dictionary["Communication_Fault_with_CPU"].ToString() };
                  case 3:
                     return new string[] { LanguageSpecificResourceLoader.Dictionary["Connector_Fault"].ToString(), LanguageSpecificResourceLoader.Dictionary["Configuration_Fault"].ToString() };
                  default:
                     return null;
               }
            default:
               return null;
         }
      }

      protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
      {
         switch (displayBodyNum)
         {
            case 1:
               return 3;
            case 2:
               return 3;
            case 3:
               return 2;
            default:
               return -1;
         }
      }

      /// <summary>
      /// These counts must agree with GetLabels and add up to MaxEntries: body 2 has 1 + 2 + 2 = 5,
      /// and body 1 has none.
      /// </summary>
      protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
      {
         switch (displayBodyNum)
         {
            case 1:
               switch (colNum)
               {
                  case 1: return 0;
                  case 2: return 0;
                  case 3: return 0;
                  default: return -1;
               }
            case 2:
               switch (colNum)
               {
                  case 1: return 1;
                  case 2: return 2;
                  case 3: return 2;
                  default: return -1;
               }
            default:
               return -1;
         }
      }

      #endregion

      #region Communicate Related Methods

      protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
      {
         // A collapsed banner ignores replies and does not restart its timers.
         if (IsCollapsed) { return; }
         if (result.Key.ToString() == DiagnosticsResource.IOExchange)
         {
            // An IO exchange reply is followed by the read of the status word. The address is
            // written as eight uppercase hex digits, so 416 + 4 gives "000001A4".
            HandleRequest.GetValue((_genericAddress + 4).ToString("X8"), DataType.VARIANT.ToString(), DiagnosticsResource.AppID, DiagnosticsResource.M340GenericBanner);
         }
         else if (result.Key.ToString() == DiagnosticsResource.M340GenericBanner)
         {
            if (result.Value != null)
            {
               try
               {
                  // Bits 0, 1, 2, 5 and 6 of the word go to blocks 0, 2, 3, 4 and 1. For example,
                  // 65 (0x41) sets bits 0 and 6, so blocks 0 and 1 show Yes and the others show
                  // No.
                  int readValue = Int32.Parse(result.Value[0].Value);

                  ((TextBox)DisplayBlocks[0]).Text = ((readValue & 0x1) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                  ((TextBox)DisplayBlocks[2]).Text = ((readValue >> 1 & 0x1) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                  ((TextBox)DisplayBlocks[3]).Text = ((readValue >> 2 & 0x1) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                  ((TextBox)DisplayBlocks[4]).Text = ((readValue >> 5 & 0x1) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                  ((TextBox)DisplayBlocks[1]).Text = ((readValue >> 6 & 0x1) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
               }
               catch { }
            }
            // The timer restarts even when the value is null or fails to parse, which keeps
            // polling going. A parse failure leaves the previous texts in place.
            RestartTimer();
         }
         else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
         {
            if (result.Value != null)
            {
               ProcessLEDRequest(result);
            }
            // LED replies restart their own timer, which is separate from the data timer.
            RestartLEDTimer();
         }
      }

      protected override void FillData()
      {
         if (IsCollapsed) { return; }
         // The boxes are created lazily on the first fill that happens while the banner is not
         // collapsed.
         if (DisplayBlocks == null)
         {
            InitializeDisplayBoxes(MaxEntries);
         }

         // Values is replaced by an empty array of MaxEntries slots on every fill.
         Values = new string[MaxEntries];
         
         SendLEDRequest();

         // Once the IO exchange interval has elapsed, the read waits for the exchange reply;
         // otherwise the status word is read at once.
         if (IsIOExchangeTimeLimitReached())
         {
            ushort bus, drop, rack, slot, subslot;
            FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot);
            // 0xffff is passed in place of the subslot.
            HandleRequest.IOExchange(bus, drop, rack, slot, 0xffff, DiagnosticsResource.IOExchange);
         }
         else
         {
            HandleRequest.GetValue((_genericAddress + 4).ToString("X8"), DataType.VARIANT.ToString(), DiagnosticsResource.AppID, DiagnosticsResource.M340GenericBanner);
         }
      }

      #endregion      
   }
}

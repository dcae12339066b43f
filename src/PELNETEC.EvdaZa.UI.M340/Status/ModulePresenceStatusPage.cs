/*
 * Shows a status page that holds only a message supplied by the caller, under a header naming the
 * module's bus, drop, rack and slot. No values are polled: MaxEntries is zero, and FillData and
 * HandleCommunicationResult are both empty, so timer ticks leave the page as the constructor built
 * it.
 */
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using PELNETEC.EvdaZa.Resources.M340;
using PELNETEC.EvdaZa.Resources.Common;
using LanguageSpecificResourceLoader = PELNETEC.EvdaZa.Resources.M340.LanguageSpecificResourceLoader;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.UI.Common.Resources;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.UI.M340.Status
{
   public sealed class ModulePresenceStatusPage : StatusPageBaseM340
   {
      #region Constructor      
      /// <summary>
      /// The text that GetLabels returns as the page's only label.
      /// </summary>
      public string ErrorMessage { get; set; }

      public ModulePresenceStatusPage(ILayoutElement data, string rackNumber, string errorMessage, bool isFIPIODevice = false) : base(data, rackNumber)
      {
         ElementData = data;
         ErrorMessage = errorMessage;
         MaxEntries = 0;
         // A rack number of "-1" is shown as rack 0.
         RackNumber = rackNumber == "-1" ? "0" : rackNumber;
         // The slot falls back to "1" when the node has no Pos entry.
         SlotNumber = (((ILayoutDataInfoManupulator)ElementData).NodeInfo.ContainsKey("Pos")) ? ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Pos"] : "1";
         string devRef = ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"];
         DisplayBodyBorderBrush = null;
         DisplayColumnSeparatorBrush = null;
         DisplayBodyHeader = null;
         IsHeaderOnTop = null;
         var busInfo = DiagnosticsResource.FindBusDropNumber(data);
         // The Drop part appears only when FindBusDropNumber reports a drop number, for example
         // "Ref : Bus 1 Drop 3 Rack 0 Slot 2"; without one the header is "Ref : Bus 1 Rack 0 Slot
         // 2".
         if (busInfo[1] == null)
         {
            HeaderText = devRef + " : " +
             LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busInfo[0] + " " +
              LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " +
               LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;
         }
         else
         {
            HeaderText = devRef + " : " +
                  LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busInfo[0] + " " +
                  LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busInfo[1] + " " +
                  LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " +
                  LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;
         }
         NumOfDisplayBody = 1;

         CreateStatusPage(this);
         DataFetchTimer.Start();
      }

      #endregion Constructor

      /// <summary>
      /// Every label is drawn at size 15 in bold, whether or not it is the module-mismatch message.
      /// </summary>
      protected override void InitializeTextProperty(TextBlock t)
      {
         if (t.Text == ((object)LanguageSpecificResourceLoader.Dictionary["Detected_Module_is_diffrent_from_the_one_configured_in_this_position"]).ToString())
         {
            t.FontSize = 15;
            t.FontWeight = FontWeights.Bold;
         }
         else
         {
            t.FontSize = 15;
            t.FontWeight = FontWeights.Bold;
         }
      }

      #region GUI Methods

      /// <summary>
      /// There is one body with one column, and its only label is ErrorMessage; any other column or
      /// body returns null.
      /// </summary>
      protected override string[] GetLabels(int colnum, int displayBodyNum)
      {
         switch (displayBodyNum)
         {
            case 1:
               switch (colnum)
               {
                  case 1:
                     return new string[] { ErrorMessage };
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
               return 1;
            default:
               return -1;
         }
      }

      /// <summary>
      /// The single column has no value entries, which matches MaxEntries of 0.
      /// </summary>
      protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
      {
         switch (displayBodyNum)
         {
            case 1:
               switch (colNum)
               {
                  case 1: return 0;
                  default: return -1;
               }
            default:
               return -1;
         }
      }

      #endregion

      #region Communicate Related Methods

      /// <summary>
      /// Replies are ignored, and because FillData is empty this page never sends requests.
      /// </summary>
      protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
      { }      

      protected override void FillData()
      { }

      #endregion
   }
}

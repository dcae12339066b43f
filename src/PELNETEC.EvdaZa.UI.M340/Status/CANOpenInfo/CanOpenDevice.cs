/*
 * Holds the display fields for one CANopen device row: its number and name, master and NMT states,
 * optional emergency state, and text brush.
 */
using System.Windows.Media;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.UI.M340.Status.CANOpenInfo
{
   public class CanOpenDevice
   {
      public string DeviceNumber { get; set; }
      public string DeviceName { get; set; }
      public MasterState MasterState { get; set; }
      public NMT NMT { get; set; }
      public Emergency? Emergency { get; set; }
      public SolidColorBrush TextColor { get; set; }
   }
}

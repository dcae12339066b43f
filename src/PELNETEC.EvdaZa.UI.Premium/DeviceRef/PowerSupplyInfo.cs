using System.Windows.Media;
using System.Collections.Generic;

namespace PELNETEC.EvdaZa.UI.Premium.DeviceRef
{
    public static partial class PowerSupplyInfo
    {
        #region "Public Members" 

        /// <summary>
        /// Power Supply information shown in different format and in different PowerSupply types e.g. k or mA
        /// </summary>
        public static Dictionary<string, List<Dictionary<string, List<KeyValuePair<string, string>>>>> PowerSupplyResources { get; private set; } = new Dictionary<string, List<Dictionary<string, List<KeyValuePair<string, string>>>>>();
        /// <summary>
        /// Private setters mean only this class can replace these dictionaries, but callers can
        /// still add, change or remove entries in them.
        /// </summary>
        public static Dictionary<string, string> LegendAbbResources { get; private set; } = new Dictionary<string, string>();
        /// <summary>
        /// Two-level lookup: the outer key selects an inner string-to-string map.
        /// </summary>
        public static Dictionary<string, Dictionary<string,string>> CPUOccupiedIOResources { get; private set; } = new Dictionary<string, Dictionary<string, string>>();
        public static Dictionary<string, string> PCMCIA5VPowerSupply { get; private set; } = new Dictionary<string, string>();
        public static Dictionary<string, string> PCMCIATotalPowerSupply { get; private set; } = new Dictionary<string, string>();

        /// <summary>
        /// These brushes is used to identify gearn, red and yellow based on the exact combination of power supply
        /// </summary>
        public static Color GreenBrush = Color.FromArgb(255, 0x00, 0x80, 0x00);
        /// <summary>
        /// These are writable public fields, so any caller can reassign a colour.
        /// </summary>
        public static Color RedBrush = Color.FromArgb(255, 0xFF, 0x00, 0x00);
        public static Color YellowBrush = Color.FromArgb(255, 255, 218, 96);
        public static Color ExternalPowerSupplyBrush = Color.FromArgb(255, 255, 128, 0);
        #endregion
    }
}

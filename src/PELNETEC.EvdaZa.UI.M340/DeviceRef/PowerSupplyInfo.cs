/*
 * Holds fixed per-module reference tables and uses them to total the power draw and the I/O
 * channel use of the modules placed on layout racks. The static constructor fills three
 * dictionaries once, keyed by exact module reference strings, with labels taken from
 * LanguageSpecificResourceLoader at that moment. Lookup methods read the nested tab tables by
 * device, tab and attribute label. GetTotalPowerSupply and GetTotalIOUsed walk the layout
 * interfaces, read each element's "Ref" node value, look it up here and sum the numbers. Smaller
 * helpers check a rack for a power-supply element, count "T_ERR" I/O groups and detect a rack
 * group with more than one rack.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PELNETEC.EvdaZa.DataAbstraction;
using System.Windows.Media;
using PELNETEC.EvdaZa.Resources.Common;

namespace PELNETEC.EvdaZa.UI.M340.DeviceRef
{
    /// <summary>
    /// All state lives in static members that the static constructor fills, so every caller sees
    /// the same tables and nothing has to be created or set up before a method is called.
    /// </summary>
    public static class PowerSupplyInfo
    {
        /// <summary>
        /// Fully opaque colours (alpha 255 first in FromArgb). Despite the Brush suffix these are
        /// Color values, not brushes. They are writable public static fields, so an assignment
        /// anywhere changes the colour for every reader.
        /// </summary>
        public static Color GreenBrush = System.Windows.Media.Color.FromArgb(255, 0, 128, 0);
        public static Color RedBrush = System.Windows.Media.Color.FromArgb(255, 255, 0, 0);
        public static Color YellowBrush = System.Windows.Media.Color.FromArgb(255, 255, 218, 96);
        /// <summary>
        /// Another opaque constant, kept apart from the three status colours above.
        /// </summary>
        public static Color ExternalPowerSupplyBrush = System.Windows.Media.Color.FromArgb(255, 255, 128, 0);

        /// <summary>
        /// Nested table: device reference → ordered list of tabs. Each tab is a dictionary built by
        /// AddMultipleXAxisPowerSupply with exactly one entry, tab label → ordered list of
        /// (attribute label, value) pairs. Power values carry their unit as the last character, for
        /// example "2.5A" or "20W", while I/O counts are bare integers such as "512". The list
        /// order is what GetTabName and GetXAxisValues index into. The private setter stops
        /// reassignment from outside, but the dictionaries themselves can still be changed by
        /// callers.
        /// </summary>
        public static Dictionary<string, List<Dictionary<string, List<KeyValuePair<string, string>>>>> PowerSupplyResources { get; private set; }

        /// <summary>
        /// Maps the literal attribute keys "24V" and "24VR" to localized legend text. Only those
        /// two entries are added, so an indexer lookup on another key such as "3.3V" throws
        /// KeyNotFoundException; use TryGetValue or ContainsKey for other keys.
        /// </summary>
        public static Dictionary<string, string> LegendAbbResources { get; private set; }
        //Number of IO's - CPU
        public static Dictionary<string, Dictionary<string, string>> CPUOccupiedIOResources { get; private set; }


        /// <summary> 
        ///Initializes the powersupplyResources and LegendAbbResources objects 
        /// 
        /// </summary>
        static PowerSupplyInfo()
        {
            // CPUOccupiedIOResources maps a CPU reference to a table of localized I/O category
            // label → count string. GetTotalIOUsed adds these counts once, on top of the channels
            // counted from the other modules. It is created first so that it exists before the
            // entries near the end of the constructor are added.
            CPUOccupiedIOResources = new Dictionary<string, Dictionary<string, string>>();

            // The constructor runs once, before the first use of any member. Labels such as
            // Power_Supply, Total_Power and the I/O category names are resolved in whatever
            // language LanguageSpecificResourceLoader holds at that moment and are then stored as
            // plain strings, so later language changes do not reach these tables. Every device key
            // must be unique, because Dictionary.Add throws ArgumentException on a duplicate. An
            // exception here surfaces as TypeInitializationException on every later access to the
            // class.
            PowerSupplyResources = new Dictionary<string, List<Dictionary<string, List<KeyValuePair<string, string>>>>>();
            LegendAbbResources = new Dictionary<string, string>();

            // Entry with a single tab under the localized Power_Supply label. It has four
            // attributes: localized Total_Power, then "3.3V", "24V" and "24VR". Each key pairs
            // with the value at the same index in the second array, so here "3.3V" → "2.5A" and
            // "24VR" → "0.7A". The two arrays must have the same length, because on a mismatch the
            // helper returns null and that null becomes the list element.
            PowerSupplyResources.Add("BMX CPS 2000", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"3.3V","24V","24VR" }, new string[] { "20W", "2.5A", "0.45A", "0.7A" }) 
            });

            // The "24V" value here is "0", written without a unit letter, so it is a single
            // character while the other power values end in A or W.
            PowerSupplyResources.Add("BMX CPS 2010", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            { 
                AddMultipleXAxisPowerSupply(
                    LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                    new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"3.3V","24V","24VR" }, new string[] { "17W", "2.5A", "0", "0.7A" }) 
            });

            PowerSupplyResources.Add("BMX CPS 3020", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"3.3V","24V","24VR" }, new string[] { "32W", "4.5A", "0", "1.3A" }) 
            });

            PowerSupplyResources.Add("BMX CPS 3500", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"3.3V","24V","24VR" }, new string[] { "36W", "4.5A", "0.9A", "1.3A" }) 
            });

            PowerSupplyResources.Add("BMX CPS 3540", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"3.3V","24V","24VR" }, new string[] { "36W", "4.5A", "0.9A", "1.3A" }) 
            });

            // Only Total_Power and "3.3V" are listed. Lookups for "24V" or "24VR" on this device
            // find no pair and return an empty string, which the summing methods treat as "adds
            // nothing".
            PowerSupplyResources.Add("BMX CRA 312 00", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"3.3V" }, new string[] { "4.0W", "1.200A" }) 
            });

            PowerSupplyResources.Add("BMX CRA 312 10", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"3.3V" }, new string[] { "4.0W", "1.200A" }) 
            });

            // Entry with two tabs: first the Power_Supply tab, then a tab whose label is the
            // literal "I/O" and not a localized string. The Power_Supply tab has only "24VR", no
            // Total_Power, so this device adds nothing to a Total_Power sum. The I/O tab uses
            // localized category names as labels and unit-less counts as values; GetTotalIOUsed
            // parses these with Convert.ToInt32. GetTabCount returns 2 here.
            PowerSupplyResources.Add("BMX P34 1000", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { "24VR" }, new string[] { "0.072A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(),LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(),LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(),LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString(),LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString() }, new string[] { "512", "128", "20", "2", "2","2" }) 
            });

            PowerSupplyResources.Add("BMX P34 2000", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { "24VR" }, new string[] { "0.072A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(),LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(),LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(),LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString(),LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString() }, new string[] { "1024", "256", "36", "3", "4","4" }) 
            });

            PowerSupplyResources.Add("BMX P34 2010", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"24VR" }, new string[] { "2.2W", "0.090A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(),LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(),LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(),LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString(),LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString() }, new string[] { "1024", "256", "36", "3", "4","4" }) 
            });

            // "BMX P34 20102" is a separate key from "BMX P34 2010" with identical values. Every
            // lookup compares reference strings exactly, so each spelling that can appear in a
            // layout needs its own entry.
            PowerSupplyResources.Add("BMX P34 20102", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"24VR" }, new string[] { "2.2W", "0.090A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(),LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(),LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(),LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString(),LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString() }, new string[] { "1024", "256", "36", "3", "4","4" }) 
            });


            PowerSupplyResources.Add("BMX P34 2020", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"24VR" }, new string[] { "2.3W", "0.095A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(),LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(),LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(),LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString(),LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString() }, new string[] { "1024", "256", "36", "3", "4","4" }) 
            });

            PowerSupplyResources.Add("BMX P34 2030", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"24VR" }, new string[] { "3.2W", "0.135A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(),LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(),LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(),LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString(),LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString() }, new string[] { "1024", "256", "36", "3", "4","4" }) 
            });

            PowerSupplyResources.Add("BMX P34 20302", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"24VR" }, new string[] { "3.2W", "0.135A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(),LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(),LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(),LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString(),LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString() }, new string[] { "1024", "256", "36", "3", "4","4" }) 
            });

            // Only four I/O categories are listed. Open_Field_Bus and Sensor_Bus lookups for this
            // device return empty and contribute nothing to the totals.
            PowerSupplyResources.Add("BMX PRA 0100", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"24VR" }, new string[] { "2.3W", "0.095A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(),LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(),LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString() }, new string[] { "1024", "256", "4", "2"}) 
            });

            // Single-category I/O tab. When GetTotalIOUsed is asked for the Analog label on tab
            // "I/O", it adds 4 for every such module on every rack of the level.
            PowerSupplyResources.Add("BMX AMI 0410", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR" }, new string[] { "1.6W", "0.150A", "0.045A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString() }, new string[] { "4" }) 
            });

            PowerSupplyResources.Add("BMX AMI 0800", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR" }, new string[] { "0.9W", "0.096A", "0.023A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString() }, new string[] { "8" }) 
            });

            PowerSupplyResources.Add("BMX AMI 0810", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR" }, new string[] { "1.1W", "0.096A", "0.034A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString() }, new string[] { "8" }) 
            });

            PowerSupplyResources.Add("BMX AMM 0600", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR" }, new string[] { "3.1W", "0.150A", "0.110A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString() }, new string[] { "6" }) 
            });

            PowerSupplyResources.Add("BMX AMO 0210", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR" }, new string[] { "3.1W", "0.150A", "0.110A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString() }, new string[] { "2" }) 
            });

            PowerSupplyResources.Add("BMX AMO 0410", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR" }, new string[] { "3.8W", "0.145A", "0.137A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString() }, new string[] { "4" }) 
            });

            PowerSupplyResources.Add("BMX AMO 0802", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR" }, new string[] { "3.7W", "0.142A", "0.133A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString() }, new string[] { "8" }) 
            });

            PowerSupplyResources.Add("BMX ART 0414", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR" }, new string[] { "1.5W", "0.150A", "0.040A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString() }, new string[] { "4" }) 
            });
                        
            PowerSupplyResources.Add("BMX ART 0814", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR" }, new string[] { "1.7W", "0.150A", "0.050A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString() }, new string[] { "8" }) 
            });

            // The only I/O category is Sensor_Bus, with a count of 1.
            PowerSupplyResources.Add("BMX EIA 0100", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "0.4W", "0.110A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString() }, new string[] { "1"}) 
            });

            // Network count of 1 comes from this table. Unlike the NOE and NOR references, no
            // T_ERR group counting applies to this reference.
            PowerSupplyResources.Add("BMX NOC 0401", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "1.8W", "0.550A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Network"].ToString() }, new string[] { "1"}) 
            });

            PowerSupplyResources.Add("BMX NOC 0401.2", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "1.8W", "0.550A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Network"].ToString() }, new string[] { "1"}) 
            });
            
            // Power tab only, with no I/O tab. For references containing "NOE", GetTotalIOUsed
            // gets the Network count only from the module's T_ERR I/O groups, because the table
            // lookup on the I/O tab returns empty.
            PowerSupplyResources.Add("BMX NOE 0100.2", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "24VR"}, new string[] { "2.2W", "0.090A" }) 
            });

            PowerSupplyResources.Add("BMX NOE 0110.2", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "24VR"}, new string[] { "2.2W", "0.090A"}) 
            });

            PowerSupplyResources.Add("BMX NOM 0200", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "1W", "0.300A"})  
            });

            PowerSupplyResources.Add("BMX NOM 0200.2", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "1W", "0.300A"})   
            });

            // Same shape as the NOE entries: the Network channel count for "NOR" references comes
            // only from T_ERR groups.
            PowerSupplyResources.Add("BMX NOR 0200", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "24VR"}, new string[] { "2.2W", "0.090A" })  
            });

            PowerSupplyResources.Add("BMX NRP 0200", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "24VR"}, new string[] { "3.6W", "0.150A" }) 
            });

            PowerSupplyResources.Add("BMX NRP 0201", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "24VR"}, new string[] { "3.6W", "0.150A" }) 
            });
            
            // Power tab only. For references containing "EAE", "EHC" or "MSP", the Expert count in
            // GetTotalIOUsed comes only from their T_ERR I/O groups.
            PowerSupplyResources.Add("BMX EAE 0300", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR"}, new string[] { "1.6W", "0.200A", "0.040A" }) 
            });

            PowerSupplyResources.Add("BMX EHC 0200", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR"}, new string[] { "1.6W", "0.200A", "0.040A"})   
            });

            PowerSupplyResources.Add("BMX EHC 0800", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR"}, new string[] { "2.6W", "0.200A", "0.080A" }) 
            });

            PowerSupplyResources.Add("BMX DAI 0805", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR"}, new string[] { "0.5W", "0.072A", "0.010A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "8"}) 
            });

            PowerSupplyResources.Add("BMX DAI 1602", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "0.3W", "0.090A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            PowerSupplyResources.Add("BMX DAI 1603", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "0.3W", "0.090A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            PowerSupplyResources.Add("BMX DAI 0604", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "0.3W", "0.090A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            PowerSupplyResources.Add("BMX DAO 1605", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR"}, new string[] { "2.4W", "0.100A", "0.085A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            // This module lists the "24V" key and not "24VR". It therefore adds to a 24V power
            // total, and the key matches the "24V" entry in LegendAbbResources.
            PowerSupplyResources.Add("BMX DDI 1602", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24V"}, new string[] { "1.7W", "0.090A", "0.06A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            PowerSupplyResources.Add("BMX DDI 1603", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "0.3W", "0.090A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            PowerSupplyResources.Add("BMX DDI 1604", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "0.3W", "0.076A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            PowerSupplyResources.Add("BMX DDI 3202K", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24V"}, new string[] { "3.1W", "0.140A", "0.110A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "32"}) 
            });

            PowerSupplyResources.Add("BMX DDI 6402K", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24V"}, new string[] { "3.3W", "0.200A", "0.110A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "64"}) 
            });

            PowerSupplyResources.Add("BMX DDM 16022", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24V"}, new string[] { "1.1W", "0.100A", "0.030A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            // Both "24V" and "24VR" are listed, so this device adds to both totals: 0.030 to 24V
            // and 0.050 to 24VR.
            PowerSupplyResources.Add("BMX DDM 16025", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24V", "24VR"}, new string[] { "2.3W", "0.100A", "0.030A", "0.050A" }) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            PowerSupplyResources.Add("BMX DDM 3202K", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24V"}, new string[] { "1.8W", "0.150A", "0.055A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "32"}) 
            });

            PowerSupplyResources.Add("BMX DDO 1602", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "0.3W", "0.100A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            PowerSupplyResources.Add("BMX DDO 1612", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "0.3W", "0.100A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });
            
            PowerSupplyResources.Add("BMX DDO 3202K", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(),"3.3V"}, new string[] { "0.5W", "0.150A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "32"}) 
            });

            PowerSupplyResources.Add("BMX DDO 6402K", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V"}, new string[] { "0.8W", "0.240A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "64"}) 
            });

            PowerSupplyResources.Add("BMX DRA 0804", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR"}, new string[] { "2.4W", "0.073A", "0.092A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "8"}) 
            });

            PowerSupplyResources.Add("BMX DRA 0805", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR"}, new string[] { "1.7W", "0.100A", "0.055A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "8"}) 
            });

            PowerSupplyResources.Add("BMX DRA 1605", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR"}, new string[] { "2.6W", "0.100A", "0.095A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });
            
            PowerSupplyResources.Add("BMX ERT 1604", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR"}, new string[] { "1.6W", "0.200A", "0.040A"}) ,
                AddMultipleXAxisPowerSupply("I/O", 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString() }, new string[] { "16"}) 
            });

            // The trailing comma after the last element is allowed by C# collection initializers.
            // The list still holds a single tab.
            PowerSupplyResources.Add("BMX MSP 0200", new List<Dictionary<string, List<KeyValuePair<string, string>>>>() 
            {
                AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), 
                new string[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "3.3V", "24VR"}, new string[] { "4.3W", "0.200A", "0.150A"}) ,                
            });
            
            // CPU I/O table. AddCPUIOResources pairs each category label with the count at the
            // same index, so this CPU occupies one Expert channel.
            CPUOccupiedIOResources.Add("BMX P34 1000", AddCPUIOResources(new string[] {LanguageSpecificResourceLoader.Dictionary["Expert"].ToString() }, new string[] {"1"}));
            CPUOccupiedIOResources.Add("BMX P34 2000", AddCPUIOResources(new string[] { LanguageSpecificResourceLoader.Dictionary["Expert"].ToString()}, new string[] { "1"}));
            // Two categories, so when this CPU is passed as deviceName to GetTotalIOUsed it adds 1
            // to the Expert total and 1 to the Open_Field_Bus total.
            CPUOccupiedIOResources.Add("BMX P34 2010", AddCPUIOResources(new string[] { LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString() }, new string[] { "1", "1"}));
            CPUOccupiedIOResources.Add("BMX P34 20102", AddCPUIOResources(new string[] { LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString() }, new string[] { "1", "1" }));
            CPUOccupiedIOResources.Add("BMX P34 2020", AddCPUIOResources(new string[] { LanguageSpecificResourceLoader.Dictionary["Expert"].ToString()}, new string[] { "1"}));
            // This CPU occupies Open_Field_Bus only. An Expert query adds nothing for it.
            CPUOccupiedIOResources.Add("BMX P34 2030", AddCPUIOResources(new string[] { LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new string[] { "1"}));
            CPUOccupiedIOResources.Add("BMX P34 20302", AddCPUIOResources(new string[] { LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString() }, new string[] { "1" }));
            // This reference is also a key in PowerSupplyResources. Its count is added only when
            // DeviceReference.IsCPU(deviceName) is true for this name, since GetTotalIOUsed checks
            // that first.
            CPUOccupiedIOResources.Add("BMX PRA 0100", AddCPUIOResources(new string[] { LanguageSpecificResourceLoader.Dictionary["Network"].ToString() }, new string[] { "1"}));
            
            // Only two legend entries exist. The texts come from resource keys and are fixed at
            // construction like the other labels.
            LegendAbbResources.Add("24V", LanguageSpecificResourceLoader.Dictionary["24V:_VDC_external_for_sensor"].ToString());
            LegendAbbResources.Add("24VR", LanguageSpecificResourceLoader.Dictionary["24VR:_Internal_Rack-power"].ToString());
        }

        /// <summary>
        /// Builds one tab by pairing xAxisKeys[i] with xAxisValues[i] in order and wrapping the
        /// list in a new single-entry dictionary keyed by tabName. Example: tabName "I/O", keys
        /// {Discrete, Analog}, values {"512", "128"} → { "I/O": [(Discrete, "512"), (Analog,
        /// "128")] }. When the two lists differ in length it returns null instead of throwing.
        /// </summary>
        private static Dictionary<string, List<KeyValuePair<string, string>>> AddMultipleXAxisPowerSupply(string tabName, IList<string> xAxisKeys, IList<string> xAxisValues)
        {
            List<KeyValuePair<string, string>> TapInfo = new List<KeyValuePair<string, string>>();
            // The length check protects the index loop: without it, a shorter value list would
            // throw IndexOutOfRangeException partway through.
            if (xAxisKeys.Count() == xAxisValues.Count())
            {
                for (int LLInt = 0; LLInt < xAxisKeys.Count(); LLInt++)
                {
                    // Pairs are appended in array order, and that order is kept for GetXAxisValues
                    // and GetXAxisKeys.
                    TapInfo.Add(new KeyValuePair<string, string>(xAxisKeys[LLInt], xAxisValues[LLInt]));
                }

                // A fresh dictionary per call, so no two tabs share storage.
                Dictionary<string, List<KeyValuePair<string, string>>> retValues = new Dictionary<string, List<KeyValuePair<string, string>>>();
                retValues.Add(tabName, TapInfo);
                return retValues;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Used for gettting the values of a tab attribute
        ///  (Eg: 3.0 V for 3.3 V with in Power Supply)
        /// </summary>
        /// <param name="deviceName">Device Name</param>
        /// <param name="tabName">Tab Name</param>
        /// <param name="keyName">Attribute Name</param>
        /// <returns>Value of the attributes in a tab</returns>
        public static string GetTabAttributeValue(string deviceName, string tabName, string keyName)
        {

            // A null or empty table falls through to the empty-string result.
            if ((PowerSupplyResources != null) && (PowerSupplyResources.Count > 0))
            {
                // Linear scan comparing keys with == (ordinal, case-sensitive) instead of the
                // indexer. An unknown device therefore falls through to the empty result rather
                // than throwing KeyNotFoundException.
                foreach (string powerSupplyModuleName in PowerSupplyResources.Keys)
                {
                    if (powerSupplyModuleName == deviceName)
                    {
                        // Walks every tab of the matched device in list order. Each tab dictionary
                        // holds one key.
                        foreach (Dictionary<string, List<KeyValuePair<string, string>>> tabsValues in PowerSupplyResources[powerSupplyModuleName])
                        {
                            foreach (string currentTabName in tabsValues.Keys)
                            {
                                // Tab names match exactly, so the localized Power_Supply label
                                // must be passed in the language used when the tables were built;
                                // "I/O" is the literal string.
                                if (currentTabName == tabName)
                                {
                                    List<KeyValuePair<string, string>> keyValues = tabsValues[currentTabName];
                                    // Returns the value of the first pair whose label equals
                                    // keyName. Example: device "BMX CPS 2000", the Power_Supply
                                    // label and key "3.3V" → "2.5A"; key "24V" → "0.45A".
                                    foreach (KeyValuePair<string, string> keyValue in keyValues.Where(iii => iii.Key == keyName))
                                    {
                                        return keyValue.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Empty string covers an unknown device, tab or key alike. Callers test it with
            // IsNullOrEmpty before parsing.
            return string.Empty;
        }

        /// <summary>
        /// Gets the number of Tabs in a Power Supply Device
        /// </summary>
        /// <param name="deviceName">Device Name</param>
        /// <returns>ount of the tabs in a Power Supply Device</returns>
        public static int GetTabCount(string deviceName)
        {
            // An unknown device gives 0. That lets callers check before calling the index-based
            // methods, which throw on unknown devices.
            if (!PowerSupplyResources.Keys.Contains(deviceName))
                return 0;

            // 1 for power-only entries such as "BMX CPS 2000", and 2 for entries that also have an
            // "I/O" tab.
            return PowerSupplyResources[deviceName].Count;
        }

        /// <summary>
        /// Gets the name of a tab inside a Power Supply device
        /// </summary>
        /// <param name="deviceName">Device Name</param>
        /// <param name="index">index of tab to be fetched</param>
        /// <returns>Tab Name</returns>
        public static string GetTabName(string deviceName, int index)
        {
            // Takes the tab at position index and reads its only key. Example: "BMX AMI 0410" with
            // 1 → "I/O". Throws KeyNotFoundException for an unknown device and
            // ArgumentOutOfRangeException for an index outside 0 to GetTabCount − 1.
            return PowerSupplyResources[deviceName].ElementAt(index).Keys.ElementAt(0);
        }

        /// <summary>
        /// Used for getting the attribute names of the tab at the given index
        ///  (Eg:TotalPower, 3.3V, 24V, 24VR)
        /// </summary>
        /// <param name="deviceName">Device Name</param>
        /// <param name="tabIndex">Tab Index</param>
        /// <param name="tabName">Tab Name</param>
        /// <returns>Attribute names in a tab</returns>
        public static List<string> GetXAxisValues(string deviceName, int tabIndex, string tabName)
        {
            // The tab is chosen by tabIndex alone. Its name is read back from its single key and
            // then used to fetch the pair list.
            string tab = PowerSupplyResources[deviceName].ElementAt(tabIndex).Keys.ElementAt(0);
            List<KeyValuePair<string, string>> keyValues = PowerSupplyResources[deviceName].ElementAt(tabIndex)[tab];
            // Attribute labels in stored order. Example: "BMX CPS 2000", index 0 → [Total_Power
            // label, "3.3V", "24V", "24VR"]. Same exceptions as GetTabName.
            return keyValues.Select(keyPair => keyPair.Key).ToList();
        }

        /// <summary>
        /// Used for getting the XAxisKeys
        ///  (Eg:TotalPower, 3.3V, 24V, 24VR)
        /// </summary>
        /// <param name="deviceName">Device Name</param>
        /// <param name="tabName">Tab Name</param>
        /// <returns>Returns the keys in a tab</returns>
        public static List<string> GetXAxisKeys(string deviceName, string tabName)
        {
            // Starts empty and stays empty when no tab of the device has that name.
            List<string> posibleKeyValues = new List<string>();

            // The direct indexer throws KeyNotFoundException for a device that is not in the
            // table.
            foreach (Dictionary<string, List<KeyValuePair<string, string>>> device in PowerSupplyResources[deviceName])
            {
                // Filters each single-entry tab dictionary by name. Labels from every matching tab
                // are concatenated in tab order; in the constructor data a device has at most one
                // tab of each name.
                foreach (List<KeyValuePair<string, string>> eachTab in device.Where(tab => tab.Key == tabName).Select(tab => tab.Value))
                {
                    posibleKeyValues.AddRange(eachTab.Select(keyPair => keyPair.Key));
                }
            }

            return posibleKeyValues;
        }

        /// <summary>
        /// Gets the x-axis value for a given device.
        /// </summary>
        /// <param name="deviceName">Name of the device.</param>
        /// <param name="tabName">Name of the tab.</param>
        /// <param name="xAxisKeyName">Name of the x-axis key.</param>
        /// <returns></returns>
        public static string GetXAxisValue(string deviceName, string tabName, string xAxisKeyName)
        {
            // Same search as GetTabAttributeValue, but the device is indexed directly, so an
            // unknown device throws instead of returning an empty string.
            foreach (Dictionary<string, List<KeyValuePair<string, string>>> device in PowerSupplyResources[deviceName])
            {
                foreach (var tab in device)
                {
                    if (tab.Key == tabName)
                    {
                        List<KeyValuePair<string, string>> keyValues = tab.Value;
                        // The first pair with a matching label wins. Example: "BMX P34 1000", tab
                        // "I/O" with the localized Discrete label → "512".
                        foreach (KeyValuePair<string, string> keyPair in keyValues.Where(keyPair => keyPair.Key == xAxisKeyName))
                        {
                            return keyPair.Value;
                        }
                    }
                }
            }

            // Returned when the tab or the label is absent on a known device.
            return "";
        }

        /// <summary>
        /// Gets the total power supply allocated for a given Layout Rack.
        /// </summary>
        /// <param name="rack">The rack.</param>
        /// <param name="tabName">Name of the tab.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns></returns>
        public static decimal GetTotalPowerSupply(ILayoutRack rack, string tabName, string parameterName)
        {
            // Accumulates, in decimal, the numeric part of one attribute across the elements of
            // this single rack.
            decimal PowerSummary = new decimal(0);

            foreach (ILayoutElement layoutElement in rack.LayoutElements)
            {
                // Each element is cast to ILayoutDataInfoManupulator and must have a "Ref" node
                // value. A failing cast throws InvalidCastException.
                string refValue = ((ILayoutDataInfoManupulator)layoutElement).NodeInfo["Ref"];

                // Elements for which DeviceReference.IsPowerSupply is true are skipped, so only
                // the other modules are summed.
                if (!DeviceReference.IsPowerSupply(refValue))
                {
                    // Modules missing from the table, or without this tab or attribute, return an
                    // empty string and add nothing.
                    string value = GetTabAttributeValue(refValue, tabName, parameterName);
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Drops the last character, the unit letter, and parses with the invariant
                        // culture so "." is always the decimal separator whatever the UI culture.
                        // Example: "0.150A" → "0.150" → 0.150m, and "1.6W" → 1.6m.
                        PowerSummary += Convert.ToDecimal(value.Substring(0, value.Length - 1), CultureInfo.InvariantCulture);
                    }
                }
            }

            // When the rack's group holds more than one rack, a fixed amount is added for three
            // parameters.
            if (IsMultipleRacksPresent(rack))
            {
                // Compared with the localized Total_Power label, so parameterName must be that
                // same localized string for this branch to apply.
                if (parameterName == LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString())
                {
                    // Example: elements summing to 4.0 in Total_Power give 7.9 when more than one
                    // rack is present.
                    PowerSummary += Convert.ToDecimal(3.9);
                }
                else if (parameterName == "3.3V")
                {
                    // "3.3V" gets a fixed 0.022 added, for example 0.300 → 0.322.
                    PowerSummary += Convert.ToDecimal(0.022);
                }
                else if (parameterName == "24VR")
                {
                    // "24VR" gets 0.16. No branch exists for "24V", so that total gets no extra
                    // amount.
                    PowerSummary += Convert.ToDecimal(0.16);
                }
            }
            // Sum in the same units as the table values, without the unit letter.
            return PowerSummary;
        }

        //Function for populate the number of IO occupied by the CPU
        private static Dictionary<string, string> AddCPUIOResources(IList<string> keyNames, IList<string> keyValues)
        {
            // Flat label → count map for one CPU, used by GetTotalIOUsed.
            Dictionary<string, string> DeviceIOList = new Dictionary<string, string>();
            // Pairs by index: keyValues needs at least as many items as keyNames, extra values are
            // ignored, and a repeated name makes Dictionary.Add throw.
            for (int LLInt = 0; LLInt < keyNames.Count(); LLInt++)
            {
                DeviceIOList.Add(keyNames[LLInt], keyValues[LLInt]);
            }
            return DeviceIOList;
        }

        /// <summary>
        /// Gets the total number of IO occupied by the CPU.
        /// </summary>
        /// <param name="rack">The rack.</param>
        /// <param name="tabName">Name of the tab.</param>
        /// <param name="xAxisKeyName">Name of the X axis key.</param>
        /// <param name="deviceName">Name of the device.</param>
        /// <returns></returns>
        public static int GetTotalIOUsed(ILayoutRack rack, string tabName, string xAxisKeyName, string deviceName)
        {
            // The count covers every rack of every rack group on the level that contains the given
            // rack, not just that rack.
            int chanNumber = 0;
            // rack.Tag must be its ILayoutRackGroup and that group's Tag its ILayoutLevel. If
            // either is of another type, `as` gives null and the next member access throws
            // NullReferenceException.
            ILayoutRackGroup rackLayout = ((ILayoutDataInfoManupulator)rack).Tag as ILayoutRackGroup;
            ILayoutLevel levelRacklayout = ((ILayoutDataInfoManupulator)rackLayout).Tag as ILayoutLevel;

            foreach (ILayoutRackGroup layoutRackG in levelRacklayout.LayoutGroupRacks)
            {
                foreach (ILayoutRack rackLayoutRack in layoutRackG.LayoutRacks)
                {
                    // Visits every element of every rack in every group of the level.
                    foreach (ILayoutElement element in rackLayoutRack.LayoutElements)
                    {
                        string refValue = ((ILayoutDataInfoManupulator)element).NodeInfo["Ref"];
                        // CPU elements are skipped here. The CPU's own use is added once at the
                        // end from CPUOccupiedIOResources, keyed by deviceName.
                        if (!DeviceReference.IsCPU(refValue))
                        {
                            // xAxisKeyName is compared with localized labels, so it must be passed
                            // in that same language.
                            if (xAxisKeyName == LanguageSpecificResourceLoader.Dictionary["Expert"].ToString())
                            {
                                // Substring match: any reference containing "EAE", "EHC" or "MSP"
                                // adds its count of T_ERR I/O groups to the Expert total.
                                if (refValue.Contains("EAE") || refValue.Contains("EHC") || refValue.Contains("MSP"))
                                {
                                    chanNumber += GetTotalErrorIOGroup(element);
                                }
                            }
                            // Likewise, references containing "NOE" or "NOR" add their T_ERR group
                            // count to the Network total.
                            if (xAxisKeyName == LanguageSpecificResourceLoader.Dictionary["Network"].ToString())
                            {
                                if (refValue.Contains("NOE") || refValue.Contains("NOR"))
                                {
                                    chanNumber += GetTotalErrorIOGroup(element);
                                }
                            }

                            // The table count is added as well. For the modules above it is empty
                            // because they have no I/O tab. For others it supplies the count, for
                            // example "BMX DAI 0805" with the Discrete label on tab "I/O" adds 8.
                            string value = GetTabAttributeValue(refValue, tabName, xAxisKeyName);
                            if (!string.IsNullOrEmpty(value))
                            {
                                // I/O values have no unit letter, so they parse directly as
                                // integers.
                                chanNumber += Convert.ToInt32(value);
                            }
                        }
                    }
                }
            }

            // deviceName is checked on its own, not taken from the elements. Example: deviceName
            // "BMX P34 2010" with the Open_Field_Bus label adds 1 to the module total.
            if (DeviceReference.IsCPU(deviceName))
            {
                if (CPUOccupiedIOResources.Keys.Contains(deviceName))
                {
                    Dictionary<string, string> IOList = CPUOccupiedIOResources[deviceName];
                    // Categories not listed for the CPU add nothing.
                    if (IOList.Keys.Contains(xAxisKeyName))
                    {
                        chanNumber += Convert.ToInt32(IOList[xAxisKeyName]);
                    }
                }
            }
            return chanNumber;
        }

        //Does the specified rack contain power supply module.
        public static bool IsPowerSupplyPresent(ILayoutRack layoutRack)
        {
            // Count is read once and the elements are read by index.
            int nrOfEl = layoutRack.LayoutElements.Count;

            for (int elemCounter = 0; elemCounter < nrOfEl; elemCounter++)
            {
                ILayoutElement layoutElement = layoutRack.LayoutElements[elemCounter];
                string refValue = ((ILayoutDataInfoManupulator)layoutElement).NodeInfo["Ref"];

                // Returns true at the first element whose reference DeviceReference.IsPowerSupply
                // accepts; elements after it are not read.
                if (DeviceReference.IsPowerSupply(refValue))
                {
                    return true;
                }
            }

            // Also the result for a rack with no elements.
            return false;
        }

        //get the number of IO for each slot
        public static int GetTotalErrorIOGroup(ILayoutElement layoutElement)
        {
            // Counts the element's I/O groups whose "key" node value is exactly "T_ERR". Each such
            // group adds 1 to the totals in GetTotalIOUsed. Every group must cast to
            // ILayoutDataInfoManupulator.
            return layoutElement.IOGroups.Where(x => ((ILayoutDataInfoManupulator)x).NodeInfo["key"] == "T_ERR").Count();
        }

        //is multiple racks present
        public static bool IsMultipleRacksPresent(ILayoutRack rack)
        {
            // If rack.Tag is null or not a rack group, `as` gives null and the method returns
            // false instead of throwing.
            ILayoutRackGroup rackLayout = ((ILayoutDataInfoManupulator)rack).Tag as ILayoutRackGroup;

            // True only when the group holds two or more racks, which is the condition for the
            // fixed additions in GetTotalPowerSupply.
            return (rackLayout != null) && rackLayout.LayoutRacks.Count > 1;
        }

    }
    
}

/*
 * Populates the class's shared lookup tables exactly once, from the static constructor, with fixed
 * catalogue figures for named references. Each PowerSupplyResources entry maps a reference string
 * to a list of display groups. Each group is built by AddMultipleXAxisPowerSupply from a title, an
 * array of column labels and an array of value strings written in matching positions, with units
 * inside the strings. Labels are read from LanguageSpecificResourceLoader.Dictionary while the
 * constructor runs, so they keep whatever language was loaded when the class was first used.
 * LegendAbbResources then explains two rail abbreviations used as labels, and the two PCMCIA
 * tables give unitless per-card figures.
 */
using System.Collections.Generic;
using System.Windows.Media;
using PELNETEC.EvdaZa.Resources.Common;

namespace PELNETEC.EvdaZa.UI.Premium.DeviceRef
{
    /// <summary>
    /// Power Supply specific properties of all common submodels
    /// </summary>
    public static partial class PowerSupplyInfo

    {
        #region Static Constructor

        /// <summary>
        /// Initializes static members of the PowerSupply class.
        /// </summary>
        static PowerSupplyInfo()
        {
            #region Power Supply PCMCIA

            // Supply entries use one group with four columns: the total plus the 5V, 24V and 24VR
            // rails. Consumer entries further down list two or three power columns. For this
            // supply the figures add up: 5 × 3A = 15W plus 24 × 0.625A = 15W gives the 30W total.
            // The label lookups run inside the static constructor. If any of them throws, the
            // runtime reports a TypeInitializationException on this and every later use of
            // PowerSupplyInfo, so a missing resource key disables the whole class.
            PowerSupplyResources.Add("TSX PSY 1610M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                         new[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V", "24V", "24VR" },
                                         new[] { "30W", "3A", "0A", "0.625A" })});

            // Supply totals are written as literals and are not computed from the rail columns.
            // Changing a rail current here, such as the 5A on 5V or the 0.5A on 24V, leaves the
            // 26W total unchanged unless that string is edited too.
            PowerSupplyResources.Add("TSX PSY 2600M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                         new[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V", "24V", "24VR" },
                                         new[] { "26W", "5A", "0.5A", "0.625A" })});


            // The 24V column is kept even when its value is "0A". As a result all six supply
            // entries carry the same four labels in the same order, and a column index means the
            // same rail across every supply.
            PowerSupplyResources.Add("TSX PSY 3610M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                         new[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V", "24V", "24VR" },
                                         new[] { "50W", "7A", "0A", "0.79A" })});


            // Differs from the 5520M entry below only in the 24V column, 0.79A instead of 0A. Here
            // the 24V and 24VR columns carry the same 0.79A figure.
            PowerSupplyResources.Add("TSX PSY 5500M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                         new[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V", "24V", "24VR" },
                                         new[] { "50W", "7A", "0.79A", "0.79A" })});


            // Every figure matches the 3610M entry (50W, 7A, 0A, 0.79A) under a different key.
            // Each Add builds its own list and arrays, so editing one entry's values does not
            // change the other.
            PowerSupplyResources.Add("TSX PSY 5520M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                         new[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V", "24V", "24VR" },
                                         new[] { "50W", "7A", "0A", "0.79A" })});


            // This is the only supply whose 24VR column is "0A". With 5 × 15A = 75W, the 5V rail
            // alone accounts for nearly all of the 77W total.
            PowerSupplyResources.Add("TSX PSY 8500M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                         new[] { LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V", "24V", "24VR" },
                                         new[] { "77W", "15A", "1.58A", "0A" })});
            #endregion


            #region Premium PCMCIA TSX H57 24M 

            // This entry carries two groups. The power group has only Total_Power and 5V columns.
            // The second group's title is the literal "I/O", which, unlike "Power_Supply", is not
            // passed through the resource loader and so reads the same in every language. The
            // power figures agree with a 5V-only draw: 5 × 0.750A = 3.75W, written as 3.8W.
            PowerSupplyResources.Add("TSX H57 24M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "3.8W", "0.750A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString()}, new[] { "1024", "80", "24", "2", "30", "10" })});

            #endregion


            #region Premium PCMCIA TSX H57 44M

            // Uses the same six I/O labels in the same order as H57 24M, with every count at least
            // doubled: 2048 against 1024, 256 against 80, 64 against 24, 4 against 2, 60 against
            // 30 and 20 against 10. Power check: 5 × 1.780A = 8.9W.
            PowerSupplyResources.Add("TSX H57 44M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "8.9W", "1.780A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString()}, new[] { "2048", "256", "64", "4", "60", "20" })});

            #endregion


            #region Premium PCMCIA TSX P57 0244M

            // The I/O label set changes from entry to entry. Here Sensor_Bus takes the place of
            // the Process_Loop and Process_Channel pair, leaving five labels matched to five
            // counts. The same index therefore names different categories in different entries:
            // index 4 is Process_Loop for the H57 entries but Sensor_Bus here. Power check: 5 ×
            // 0.500A = 2.5W.
            PowerSupplyResources.Add("TSX P57 0244M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.5W", "0.500A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString()}, new[] { "256", "12", "4", "1", "1" })});

            #endregion


            #region Premium PCMCIA TSX P57 104M

            // Uses the same five I/O labels as 0244M, with counts 512, 24, 8, 1 and 2 against 256,
            // 12, 4, 1 and 1. Power check: 5 × 0.440A = 2.2W.
            PowerSupplyResources.Add("TSX P57 104M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.2W", "0.440A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString()}, new[] { "512", "24", "8", "1", "2" })});

            #endregion


            #region Premium PCMCIA TSX P57 154M

            // Adds an Embedded_Field_Bus column after Sensor_Bus, giving six labels and six
            // counts. The first five counts equal 104M's. Power check: 5 × 0.530A = 2.65W, written
            // as 2.6W, which shows that totals are rounded literals rather than exact products.
            PowerSupplyResources.Add("TSX P57 154M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.6W", "0.530A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Embedded_Field_Bus"].ToString()}, new[] { "512", "24", "8", "1", "2", "1" })});

            #endregion


            #region Premium PCMCIA TSX P57 1634M

            // The I/O group repeats 104M's five labels and counts exactly, while the power draw is
            // far higher: 5 × 1.650A = 8.25W, written as 8.3W.
            PowerSupplyResources.Add("TSX P57 1634M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "8.3W", "1.650A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString()}, new[] { "512", "24", "8", "1", "2" })});

            #endregion


            #region Premium PCMCIA TSX P57 204M

            // Combines the Process_Loop and Process_Channel pair with Sensor_Bus and
            // Open_Field_Bus for eight labels. The first six counts equal those of H57 24M, and
            // the power pair (3.8W, 0.750A) matches that entry too.
            PowerSupplyResources.Add("TSX P57 204M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "3.8W", "0.750A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "1024", "80", "24", "2", "30", "10", "4", "1" })});

            #endregion


            #region Premium PCMCIA TSX P57 254M

            // Has nine labels, with Embedded_Field_Bus placed between Sensor_Bus and
            // Open_Field_Bus. Open_Field_Bus therefore sits at index 8 here but at index 7 in
            // 204M. Power check: 5 × 0.820A = 4.1W.
            PowerSupplyResources.Add("TSX P57 254M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "4.1W", "0.820A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Embedded_Field_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "1024", "80", "24", "2", "30", "10", "4", "1", "1" })});

            #endregion


            #region Premium PCMCIA TSX P57 2634M

            // The I/O group is identical to 204M's. Only the power figures differ, and they equal
            // 1634M's pair of 8.3W and 1.650A.
            PowerSupplyResources.Add("TSX P57 2634M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "8.3W", "1.650A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "1024", "80", "24", "2", "30", "10", "4", "1" })});

            #endregion


            #region Premium PCMCIA TSX P57 304M

            // Uses the eight-label layout of 204M with larger counts: 1024, 128, 32, 3, 45, 15, 8
            // and 3. The 5V current is written "1.0A" with one decimal place, while its neighbours
            // use three, so the value strings do not share one number format. Power check: 5 ×
            // 1.0A = 5.0W.
            PowerSupplyResources.Add("TSX P57 304M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "5.0W", "1.0A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "1024", "128", "32", "3", "45", "15", "8", "3" })});

            #endregion


            #region Premium PCMCIA TSX P57 354M

            // Uses the nine-label layout of 254M. Its labels and counts reappear unchanged as the
            // only group of the TSX PCI57 354MM entry further down. Power check: 5 × 1.060A =
            // 5.3W.
            PowerSupplyResources.Add("TSX P57 354M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "5.3W", "1.060A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Embedded_Field_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "1024", "128", "32", "3", "45", "15", "8", "1", "3" })});

            #endregion


            #region Premium PCMCIA TSX P57 3634M

            // The eight-label I/O group is identical to 304M's. Power check: 5 × 1.900A = 9.5W,
            // the largest 5V-only total among the P57 entries.
            PowerSupplyResources.Add("TSX P57 3634M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "9.5W", "1.900A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "1024", "128", "32", "3", "45", "15", "8", "3" })});

            #endregion


            #region Premium PCMCIA TSX P57 454M

            // Nine labels with counts 2048, 256, 64, 4, 60, 20, 8, 1 and 4. The power pair of 8.9W
            // and 1.780A is shared with H57 44M and with the four P57 entries that follow.
            PowerSupplyResources.Add("TSX P57 454M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "8.9W", "1.780A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Embedded_Field_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "2048", "256", "64", "4", "60", "20", "8", "1", "4" })});

            #endregion


            #region Premium PCMCIA TSX P57 4634M

            // The eight-label form of 454M's counts, without the Embedded_Field_Bus value of 1.
            // Because that column is absent, the Open_Field_Bus count of 4 sits at index 7 instead
            // of 8.
            PowerSupplyResources.Add("TSX P57 4634M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "8.9W", "1.780A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "2048", "256", "64", "4", "60", "20", "8", "4" })});

            #endregion


            #region Premium PCMCIA TSX P57 554M

            // Counts rise over 454M in the Analog (512), Process_Loop (90), Process_Channel (30)
            // and Open_Field_Bus (5) columns. Discrete, Expert, Network and Sensor_Bus stay at
            // 2048, 64, 4 and 8.
            PowerSupplyResources.Add("TSX P57 554M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "8.9W", "1.780A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Embedded_Field_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "2048", "512", "64", "4", "90", "30", "8", "1", "5" })});

            #endregion


            #region Premium PCMCIA TSX P57 5634M

            // The eight-label form of 554M's counts, without Embedded_Field_Bus. Its labels and
            // values are identical to the 6634M entry below.
            PowerSupplyResources.Add("TSX P57 5634M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "8.9W", "1.780A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "2048", "512", "64", "4", "90", "30", "8", "5" })});

            #endregion


            #region Premium PCMCIA TSX P57 6634M

            // Holds the same figures as 5634M under its own key. Each Add creates separate arrays
            // and a separate list, so the two entries can be changed independently.
            PowerSupplyResources.Add("TSX P57 6634M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "8.9W", "1.780A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(), LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(), LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "2048", "512", "64", "4", "90", "30", "8", "5" })});


            #endregion


            #region Premium PCMCIA TSX PCI57 204M

            // The list holds only an I/O group and no power group. For this key and for PCI57
            // 354MM, element 0 is the I/O group, whereas in the other two-group entries element 0
            // holds power figures. Labels and counts equal the I/O group of TSX P57 204M.
            PowerSupplyResources.Add("TSX PCI57 204M", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply("I/O",
                                         new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(),
                                             LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(),
                                             LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),
                                             LanguageSpecificResourceLoader.Dictionary["Network"].ToString(),
                                             LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), 
                                             LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), 
                                             LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), 
                                             LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString() },
                                         
                                         new[] { "1024", "80", "24", "2", "30", "10", "4", "1" })});


            #endregion


            #region Premium PCMCIA TSX PCI57 354MM

            // Also I/O-only, so this list has a single element. Its nine labels and counts match
            // the I/O group of TSX P57 354M one for one.
            PowerSupplyResources.Add("TSX PCI57 354MM", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply("I/O",
                                         new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString(),
                                             LanguageSpecificResourceLoader.Dictionary["Analog"].ToString(),
                                             LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(),
                                             LanguageSpecificResourceLoader.Dictionary["Network"].ToString(),
                                             LanguageSpecificResourceLoader.Dictionary["Process_Loop"].ToString(), 
                                             LanguageSpecificResourceLoader.Dictionary["Process_Channel"].ToString(), 
                                             LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString(), 
                                             LanguageSpecificResourceLoader.Dictionary["Embedded_Field_Bus"].ToString(), 
                                             LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString() },
                                         
                                         new[] { "1024", "128", "32", "3", "45", "15", "8", "1", "3" })});


            #endregion


            #region AEADL

            // From here, I/O groups often hold a single label with a single count, here 16 under
            // Analog. Power check: 5 × 0.270A = 1.35W, written as 1.4W.
            PowerSupplyResources.Add("TSX AEY 1600", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "1.4W", "0.270A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString()}, new[] { "16" })});
            #endregion

            #region AEADL

            // Has the same count of 16 under Analog as AEY 1600, with a slightly higher draw: 5 ×
            // 0.300A = 1.5W.
            PowerSupplyResources.Add("TSX AEY 1614", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "1.5W", "0.300A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString()}, new[] { "16" })});
            #endregion

            #region AEAD

            // Has a count of 4 under Analog. Power check: 5 × 0.660A = 3.3W, the highest total
            // among the six AEY entries.
            PowerSupplyResources.Add("TSX AEY 414", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "3.3W", "0.660A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString()}, new[] { "4" })});
            #endregion

            #region AEADL

            // Has a count of 4 under Analog. Power check: 5 × 0.500A = 2.5W.
            PowerSupplyResources.Add("TSX AEY 420", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.5W", "0.500A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString()}, new[] { "4" })});
            #endregion

            #region AEADA

            // Has a count of 8 under Analog, yet its power pair (1.4W, 0.270A) equals AEY 1600's,
            // which had 16. Totals in this table do not follow the I/O counts.
            PowerSupplyResources.Add("TSX AEY 800", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "1.4W", "0.270A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString()}, new[] { "8" })});
            #endregion

            #region AEADL

            // Has a count of 8 under Analog. Power check: 5 × 0.475A = 2.375W, written as 2.4W.
            PowerSupplyResources.Add("TSX AEY 810", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.4W", "0.475A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString()}, new[] { "8" })});
            #endregion

            #region ARDADU

            // The total is written "5W" with no decimal, while 5 × 0.990A = 4.95W. Like every
            // other total, it is a rounded display string, not a computed value.
            PowerSupplyResources.Add("TSX ASY 410", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "5W", "0.990A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString()}, new[] { "4" })});
            #endregion

            #region ARDA

            // The first entry in this table whose power group has three columns, adding a 24VR
            // column. The total matches the sum of both rails: 5 × 0.200A = 1W plus 24 × 0.300A =
            // 7.2W gives 8.2W. The 24VR label is explained by LegendAbbResources at the end of the
            // constructor.
            PowerSupplyResources.Add("TSX ASY 800", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24VR" }, new[] { "8.2W", "0.200A" ,"0.300A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Analog"].ToString()}, new[] { "8" })});
            #endregion

            #region ESADL

            // The 5V value string begins with two spaces ("  0.110A"), and they remain part of the
            // stored text, so any code that parses or compares these strings sees them. Power
            // check: 5 × 0.110A = 0.55W, written as 0.6W.
            PowerSupplyResources.Add("TSX ESY 007", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.6W", "  0.110A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString()}, new[] { "1" })});
            #endregion

            #region ETC100

            // Has a count of 1 under Network. Power check: 5 × 0.360A = 1.8W.
            PowerSupplyResources.Add("TSX ETC 100", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "1.8W", "0.360A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Network"].ToString()}, new[] { "1" })});
            #endregion

            #region ETCADL

            // Has a count of 1 under Network. Power check: 5 × 0.400A = 2.0W. The next entry
            // repeats these figures under another key.
            PowerSupplyResources.Add("TSX ETC 101", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.0W", "0.400A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Network"].ToString()}, new[] { "1" })});
            #endregion
            #region ETCADLAOSAA20ALLAOSAA

            // Holds the same data as TSX ETC 101 under a key with a ".2" suffix. Each key gets its
            // own list instance.
            PowerSupplyResources.Add("TSX ETC 101.2", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.0W", "0.400A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Network"].ToString()}, new[] { "1" })});
            #endregion


            #region ETC DILRUN

            // Has a power group only and no I/O group, so this list has a single element, and not
            // every entry in the table holds both groups. Power check: 5 × 1.200A = 6.0W.
            PowerSupplyResources.Add("TSX ETY 110", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "6.0W", "1.200A" })});

            #endregion


            #region ETC Generic Run

            // Has the same power figures as ETY 110 plus an I/O group with a count of 1 under
            // Network, which makes a two-element list.
            PowerSupplyResources.Add("TSX ETY 120", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "6.0W", "1.200A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Network"].ToString()}, new[] { "1" })});

            #endregion


            #region ETC Generic Unity Protocol

            // Has a power group only, so the list has one element. Power check: 5 × 0.360A = 1.8W.
            PowerSupplyResources.Add("TSX ETY 4103", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "1.8W", "0.360A" })
            });

            #endregion


            #region ETC PORT 5103

            // Has a power group only. Power check: 5 × 0.550A = 2.75W, written as 2.8W.
            PowerSupplyResources.Add("TSX ETY 5103", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.8W", "0.550A" })
            });

            #endregion

            #region IBySAY

            // Has a count of 1 under Open_Field_Bus. Power check: 5 × 0.500A = 2.5W.
            PowerSupplyResources.Add("TSX IBY 100", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.5W", "0.500A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "1" })});

            #endregion


            #region PBY100 Profibus

            // The total is written "2W", while the 5V column gives 5 × 0.400A = 2.0W. The number
            // of decimal places in totals varies from entry to entry.
            PowerSupplyResources.Add("TSX PBY 100", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2W", "0.400A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Open_Field_Bus"].ToString()}, new[] { "1" })});

            #endregion


            #region SAY100

            // Has a count of 1 under Sensor_Bus. Its figures equal ESY 007's (0.6W, 0.110A), but
            // here the current string has no leading spaces.
            PowerSupplyResources.Add("TSX SAY 100", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.6W", "0.110A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString()}, new[] { "1" })});

            #endregion


            #region SAY1000

            // Has a count of 1 under Sensor_Bus. Power check: 5 × 0.450A = 2.25W, written as 2.3W.
            PowerSupplyResources.Add("TSX SAY 1000", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.3W", "0.450A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Sensor_Bus"].ToString()}, new[] { "1" })});

            #endregion


            #region SCY11601

            // Has a count of 1 under Expert. Power check: 5 × 0.350A = 1.75W, written as 1.8W.
            PowerSupplyResources.Add("TSX SCY 11601", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "1.8W", "0.350A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Expert"].ToString()}, new[] { "1" })});

            #endregion


            #region SCY21601

            // Its figures and labels are identical to SCY 11601's.
            PowerSupplyResources.Add("TSX SCY 21601", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "1.8W", "0.350A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Expert"].ToString()}, new[] { "1" })});

            #endregion


            #region WMY 100

            // Has a power group only. Power check: 5 × 0.360A = 1.8W, the same pair as ETY 4103.
            PowerSupplyResources.Add("TSX WMY 100", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "1.8W", "0.360A" })});

            #endregion


            #region CCY1128

            // Has a power group only, with a 24V column. The total agrees with 5 × 0.660A = 3.3W
            // plus 24 × 0.015A = 0.36W, which makes 3.66W, written as 3.7W. The 24V label is the
            // second abbreviation explained in LegendAbbResources.
            PowerSupplyResources.Add("TSX CCY 1128", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "3.7W", "0.660A" ,"0.015A" })
            });

            #endregion


            #region CTY 2A

            // Power check: 5 × 0.280A = 1.4W plus 24 × 0.030A = 0.72W gives 2.12W, written as
            // 2.1W.
            PowerSupplyResources.Add("TSX CTY 2A", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "2.1W", "0.280A" ,"0.030A" })});

            #endregion


            #region CTY 2C

            // Power check: 5 × 0.850A = 4.25W plus 24 × 0.015A = 0.36W gives 4.61W, written as
            // 4.6W.
            PowerSupplyResources.Add("TSX CTY 2C", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "4.6W", "0.850A" ,"0.015A" })});

            #endregion


            #region CTY 4A

            // Power check: 5 × 0.330A = 1.65W plus 24 × 0.036A = 0.864W gives 2.514W, written as
            // 2.5W.
            PowerSupplyResources.Add("TSX CTY 4A", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "2.5W", "0.330A" ,"0.036A" })});

            #endregion


            #region DEY08D2

            // The entries with Discrete I/O groups start here. Power check: 5 × 0.055A = 0.275W
            // plus 24 × 0.080A = 1.92W gives 2.195W, written as 2.2W. The 24V rail accounts for
            // most of the total.
            PowerSupplyResources.Add("TSX DEY 08D2", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "2.2W", "0.055A" ,"0.080A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "8" })});

            #endregion


            #region DEY16A2

            // A Discrete entry with 5V only. Power check: 5 × 0.080A = 0.4W. The three DEY 16A
            // entries that follow carry exactly the same figures.
            PowerSupplyResources.Add("TSX DEY 16A2", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.4W", "0.080A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DEY16A3

            // Has the same power pair and count of 16 under Discrete as DEY 16A2.
            PowerSupplyResources.Add("TSX DEY 16A3", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.4W", "0.080A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DEY16A4

            // Identical to DEY 16A2 and 16A3. Each is still added under its own key, so removing
            // one leaves the others in place.
            PowerSupplyResources.Add("TSX DEY 16A4", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.4W", "0.080A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DEY16A5

            // The last of the four identical DEY 16A entries.
            PowerSupplyResources.Add("TSX DEY 16A5", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.4W", "0.080A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DEY16D2

            // Power check: 5 × 0.080A = 0.4W plus 24 × 0.135A = 3.24W gives 3.64W, written as
            // 3.6W.
            PowerSupplyResources.Add("TSX DEY 16D2", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "3.6W", "0.080A" ,"0.135A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DEY16D3

            // Has the same figures as DEY 16D2. DSY 16R5 further down reuses these numbers but
            // labels the second rail 24VR instead of 24V.
            PowerSupplyResources.Add("TSX DEY 16D3", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "3.6W", "0.080A" ,"0.135A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DEY16FK

            // Power check: 5 × 0.250A = 1.25W plus 24 × 0.075A = 1.8W gives 3.05W, written as
            // "3W".
            PowerSupplyResources.Add("TSX DEY 16FK", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "3W", "0.250A" ,"0.075A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DEY32K

            // The region above reads DEY32K, but the key stored in the table is the string passed
            // to Add here; regions only group code in the editor. Power check: 5 × 0.135A = 0.675W
            // plus 24 × 0.160A = 3.84W gives 4.515W, written as 4.5W.
            PowerSupplyResources.Add("TSX DEY 32D2K", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "4.5W", "0.135A" ,"0.160A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "32" })});

            #endregion


            #region DEY32D3K

            // Power check: 5 × 0.140A = 0.7W plus 24 × 0.275A = 6.6W gives 7.3W. It has a count of
            // 32 under Discrete.
            PowerSupplyResources.Add("TSX DEY 32D3K", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "7.3W", "0.140A" ,"0.275A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "32" })});

            #endregion


            #region DEY64D2K

            // Power check: 5 × 0.155A = 0.775W plus 24 × 0.315A = 7.56W gives 8.335W, written as
            // 8.3W. It has a count of 64 under Discrete.
            PowerSupplyResources.Add("TSX DEY 64D2K", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "8.3W", "0.155A" ,"0.315A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "64" })});

            #endregion


            #region DMY28FK

            // Power check: 5 × 0.300A = 1.5W plus 24 × 0.075A = 1.8W gives 3.3W. It has a count of
            // 28 under Discrete.
            PowerSupplyResources.Add("TSX DMY 28FK", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "3.3W", "0.300A" ,"0.075A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "28" })});

            #endregion


            #region DMY28RFK

            // Its labels and values are identical to DMY 28FK's.
            PowerSupplyResources.Add("TSX DMY 28RFK", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "3.3W", "0.300A" ,"0.075A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "28" })});

            #endregion


            #region DSY08R4D

            // The second rail is labelled 24VR, not 24V. The numbers match DEY 08D2's (0.275W plus
            // 1.92W, written as 2.2W), so only the label distinguishes the rail.
            PowerSupplyResources.Add("TSX DSY 08R4D", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24VR" }, new[] { "2.2W", "0.055A" ,"0.080A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "8" })});

            #endregion


            #region DSY08R5

            // Power check: 5 × 0.055A = 0.275W plus 24 × 0.070A = 1.68W gives 1.955W, written as
            // 2.0W.
            PowerSupplyResources.Add("TSX DSY 08R5", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24VR" }, new[] { "2.0W", "0.055A" ,"0.070A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "8" })});

            #endregion


            #region DSY08R5A

            // Its figures equal DSY 08R4D's, including the 24VR label.
            PowerSupplyResources.Add("TSX DSY 08R5A", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24VR" }, new[] { "2.2W", "0.055A" ,"0.080A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "8" })});

            #endregion


            #region DSY08S5

            // A 5V-only entry. Power check: 5 × 0.125A = 0.625W, written as 0.6W.
            PowerSupplyResources.Add("TSX DSY 08S5", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.6W", "0.125A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "8" })});

            #endregion


            #region DSY08T2

            // Power check: 5 × 0.055A = 0.275W, written as 0.3W. DSY 08T22 and 08T31 below repeat
            // these values.
            PowerSupplyResources.Add("TSX DSY 08T2", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.3W", "0.055A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "8" })});

            #endregion


            #region DSY08T22

            // Same pair and count of 8 under Discrete as DSY 08T2.
            PowerSupplyResources.Add("TSX DSY 08T22", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.3W", "0.055A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "8" })});

            #endregion


            #region DSY08T31

            // The third identical entry in the DSY 08T group.
            PowerSupplyResources.Add("TSX DSY 08T31", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.3W", "0.055A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "8" })});

            #endregion


            #region DSY16R5

            // The 24VR form of the DEY 16D2 figures: 0.4W plus 3.24W gives 3.64W, written as 3.6W.
            PowerSupplyResources.Add("TSX DSY 16R5", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24VR" }, new[] { "3.6W", "0.080A" ,"0.135A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DSY16S4

            // Power check: 5 × 0.220A = 1.1W. DSY 16S5 repeats this pair.
            PowerSupplyResources.Add("TSX DSY 16S4", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "1.1W", "0.220A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DSY16S5

            // Its figures are the same as DSY 16S4's.
            PowerSupplyResources.Add("TSX DSY 16S5", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "1.1W", "0.220A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DSY16T2

            // Power check: 5 × 0.080A = 0.4W, the same pair as the DEY 16A entries.
            PowerSupplyResources.Add("TSX DSY 16T2", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.4W", "0.080A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DSY16T3

            // Its figures are the same as DSY 16T2's.
            PowerSupplyResources.Add("TSX DSY 16T3", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.4W", "0.080A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "16" })});

            #endregion


            #region DSY32T2K

            // Power check: 5 × 0.140A = 0.7W. It has a count of 32 under Discrete.
            PowerSupplyResources.Add("TSX DSY 32T2K", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.7W", "0.140A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "32" })});

            #endregion


            #region DSY64T2K

            // Power check: 5 × 0.155A = 0.775W, written as 0.8W. It has a count of 64 under
            // Discrete.
            PowerSupplyResources.Add("TSX DSY 64T2K", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "0.8W", "0.155A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "64" })});

            #endregion


            #region PAY262

            // Power check: 5 × 0.150A = 0.75W plus 24 × 0.200A = 4.8W gives 5.55W, written as
            // 5.5W. It has a count of 32 under Discrete.
            PowerSupplyResources.Add("TSX PAY 262", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "5.5W", "0.150A" ,"0.200A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "32" })});

            #endregion


            #region PAY282

            // Its labels and values are identical to PAY 262's.
            PowerSupplyResources.Add("TSX PAY 282", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "5.5W", "0.150A" ,"0.200A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Discrete"].ToString()}, new[] { "32" })});

            #endregion


            #region CAY21

            // Has a power group only. Power check: 5 × 1.100A = 5.5W plus 24 × 0.015A = 0.36W
            // gives 5.86W, written as 5.9W. CAY 22 repeats this entry.
            PowerSupplyResources.Add("TSX CAY 21", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "5.9W", "1.100A" ,"0.015A" })});

            #endregion


            #region CAY22

            // Its figures are the same as CAY 21's.
            PowerSupplyResources.Add("TSX CAY 22", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "5.9W", "1.100A" ,"0.015A" })});

            #endregion


            #region CAY33

            // Power check: 5 × 1.500A = 7.5W plus 24 × 0.030A = 0.72W gives 8.22W, written as
            // 8.2W. CAY 41 and CAY 42 repeat these figures.
            PowerSupplyResources.Add("TSX CAY 33", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "8.2W", "1.500A" ,"0.030A" })});

            #endregion


            #region CAY41

            // Its figures are the same as CAY 33's.
            PowerSupplyResources.Add("TSX CAY 41", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "8.2W", "1.500A" ,"0.030A" })});

            #endregion


            #region CAY42

            // Its figures are the same as CAY 33's and CAY 41's.
            PowerSupplyResources.Add("TSX CAY 42", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "8.2W", "1.500A" ,"0.030A" })});

            #endregion


            #region CFY11

            // Power check: 5 × 0.510A = 2.55W plus 24 × 0.050A = 1.2W gives 3.75W, written as
            // 3.8W.
            PowerSupplyResources.Add("TSX CFY 11", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "3.8W", "0.510A" ,"0.050A" })});

            #endregion


            #region CFY 21

            // Power check: 5 × 0.650A = 3.25W plus 24 × 0.100A = 2.4W gives 5.65W, written as
            // 5.7W.
            PowerSupplyResources.Add("TSX CFY 21", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24V" }, new[] { "5.7W", "0.650A" ,"0.100A" })});

            #endregion


            #region CSY 164

            // Has a power group only. Power check: 5 × 1.800A = 9.0W. The three CSY entries after
            // it hold the same pair.
            PowerSupplyResources.Add("TSX CSY 164", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "9.0W", "1.800A" })});

            #endregion


            #region CSY 164 Adavanced

            // The key includes the word "Advanced", which makes it a separate entry from TSX CSY
            // 164, although the figures are the same.
            PowerSupplyResources.Add("TSX CSY 164 Advanced", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "9.0W", "1.800A" })});

            #endregion


            #region CSY 84

            // Has the same 9.0W and 1.800A pair as TSX CSY 164.
            PowerSupplyResources.Add("TSX CSY 84", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "9.0W", "1.800A" })});

            #endregion


            #region CSY 85

            // The last of the four CSY entries with the 9.0W and 1.800A pair.
            PowerSupplyResources.Add("TSX CSY 85", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "9.0W", "1.800A" })});

            #endregion


            #region REY200

            // Has a power group only. Power check: 5 × 0.500A = 2.5W.
            PowerSupplyResources.Add("TSX REY 200", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V" }, new[] { "2.5W", "0.500A" })});

            #endregion


            #region ISP Y 101

            // The key is written "TSX ISP Y101", with no space between the Y and the digits. Power
            // check: 5 × 0.150A = 0.75W plus 24 × 0.145A = 3.48W gives 4.23W, written as 4.2W. It
            // has a count of 1 under Expert.
            PowerSupplyResources.Add("TSX ISP Y101", new List<Dictionary<string, List<KeyValuePair<string, string>>>>
            { AddMultipleXAxisPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), new[] { 
                    
                LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString(), "5V","24VR" }, new[] { "4.2W", "0.150A", "0.145A" }),

                AddMultipleXAxisPowerSupply("I/O",
                new[] { LanguageSpecificResourceLoader.Dictionary["Expert"].ToString()}, new[] { "1" })});

            #endregion

            // Maps raw rail labels to localized explanations. The keys are plain literals rather
            // than localized text, so they match the "24V" and "24VR" column labels used in the
            // power groups. No entry is added here for "5V" or for the localized Total_Power
            // label.
            LegendAbbResources.Add("24V", LanguageSpecificResourceLoader.Dictionary["24V:_VDC_external_for_sensor"].ToString());
            // Matches the 24VR columns used by the six supplies and by the ASY 800, DSY 08R4D,
            // 08R5, 08R5A, 16R5 and ISP Y101 entries.
            LegendAbbResources.Add("24VR", LanguageSpecificResourceLoader.Dictionary["24VR:_Internal_Rack-power"].ToString());

            // Values are bare numeric strings with no unit, unlike the "0.750A" style above. The
            // keys use underscores where the PowerSupplyResources keys use spaces, so the two
            // tables do not share key strings. Each figure here, times 5, agrees with the matching
            // entry in the second table: 0.06 × 5 = 0.3.
            PCMCIA5VPowerSupply.Add("TSX_CPP_110", "0.06");
            // 0.33 × 5 = 1.65, and the second table lists 1.7 for this key.
            PCMCIA5VPowerSupply.Add("TSX_FPP_10", "0.33");
            // Has the same 0.33 figure as TSX_FPP_10, and its total is likewise 1.7.
            PCMCIA5VPowerSupply.Add("TSX_FPP_20", "0.33");
            // Also 0.33. This key and the two before it share one pair of figures in both tables.
            PCMCIA5VPowerSupply.Add("TSX_FPPOZD_200", "0.33");
            // 0.22 × 5 = 1.1, which matches the second table exactly.
            PCMCIA5VPowerSupply.Add("TSX_MBP_100", "0.22");
            // 0.14 × 5 = 0.7, which matches the second table.
            PCMCIA5VPowerSupply.Add("TSX_SCP_111", "0.14");
            // 0.12 × 5 = 0.6, which matches the second table.
            PCMCIA5VPowerSupply.Add("TSX_SCP_112", "0.12");
            // The slash is part of the key string, so this one key covers the text
            // "TSX_SCP_114/1114" as written. 0.15 × 5 = 0.75, and the second table lists 0.8.
            PCMCIA5VPowerSupply.Add("TSX_SCP_114/1114", "0.15");

            // Uses the same eight keys, added in the same order as the table above, so every key
            // in one table also exists in the other. These values also carry no unit suffix.
            PCMCIATotalPowerSupply.Add("TSX_CPP_110", "0.3");
            // 1.7 is the rounded form of 0.33 × 5 = 1.65 from the first table.
            PCMCIATotalPowerSupply.Add("TSX_FPP_10", "1.7");
            PCMCIATotalPowerSupply.Add("TSX_FPP_20", "1.7");
            PCMCIATotalPowerSupply.Add("TSX_FPPOZD_200", "1.7");
            // Equals 0.22 × 5 with no rounding needed.
            PCMCIATotalPowerSupply.Add("TSX_MBP_100", "1.1");
            PCMCIATotalPowerSupply.Add("TSX_SCP_111", "0.7");
            PCMCIATotalPowerSupply.Add("TSX_SCP_112", "0.6");
            // 0.8 is the rounded form of 0.15 × 5 = 0.75. The key must keep the slash to pair with
            // its first-table entry.
            PCMCIATotalPowerSupply.Add("TSX_SCP_114/1114", "0.8");

        }
        #endregion
    }
}

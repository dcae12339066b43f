/*
 * Holds a fixed table of supply-current figures for hardware modules, keyed by exact module
 * reference strings, and answers lookups and rack totals from it. The static constructor fills the
 * table once, before first use. Three private builders give every entry the same shape: a list of
 * tab dictionaries, each mapping a localized tab name to ordered (rail, current) string pairs. The
 * public getters walk that nesting to return tab counts, tab names, rail names and current
 * strings, and most return an empty string or list when a tab or rail is not found.
 * GetTotalPowerSupply reads each rack element's "Ref", looks up its current through
 * GetTabAttributeValue and adds up the parsed numbers, while IsEIAModulePresent scans the same
 * references for a substring.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.Common;

namespace PELNETEC.EvdaZa.UI.Quantum.DeviceRef
{
    /// <summary>
    /// The class is static, so there is one table per process, shared by every caller; no member
    /// keeps per-call state apart from locals.
    /// </summary>
    public static class PowerSupplyInfo
    {

        /// <summary>
        /// Nested as device reference -&gt; list of tabs -&gt; tab name -&gt; ordered (rail,
        /// current) pairs. For example "B803" maps to one dictionary whose single key is the
        /// localized "Power_Supply" text, holding [("-5V","0.002A"), ("4.3V","0.001A"),
        /// ("5V","0.027A")]. Both rails and currents are plain strings, so every lookup must use
        /// the exact text, unit suffix included.
        /// </summary>
        private static readonly Dictionary<string, List<Dictionary<string, List<KeyValuePair<string, string>>>>> powerSupply = new Dictionary<string, List<Dictionary<string, List<KeyValuePair<string, string>>>>>();
        /// <summary>
        /// These colours are fully opaque (alpha 255) ARGB values. They are public, non-readonly
        /// static fields, so an assignment from any caller changes the value every other reader
        /// sees.
        /// </summary>
        public static Color GreenBrush = Color.FromArgb(255, 0, 128, 0);
        public static Color RedBrush = Color.FromArgb(255, 255, 0, 0);
        public static Color YellowBrush = Color.FromArgb(255, 255, 218, 96);
        /// <summary>
        /// The components are R=255, G=128, B=0, again with alpha 255.
        /// </summary>
        public static Color ExternalPowerSupplyBrush = Color.FromArgb(255, 255, 128, 0);

        /// <summary>
        /// Returns the live dictionary, not a copy, so anything a caller adds or removes through
        /// this property changes what every getter below sees.
        /// </summary>
        public static Dictionary<string, List<Dictionary<string, List<KeyValuePair<string, string>>>>> PowerSupplyResources
        {
            get
            {
                return powerSupply;
            }
        }


        /// <summary>
        /// The runtime runs this once, on first access to any member of the class. The localized
        /// tab name is read at that moment and frozen into every entry, so a later language switch
        /// does not rename the stored tabs. If a resource lookup throws, or Add sees a key that is
        /// already present, the whole type fails to initialize and every later access throws
        /// TypeInitializationException.
        /// </summary>
        static PowerSupplyInfo()
        {
            // Gives "140 ACI 030 00" one tab with one pair ("5V", "0.240A"). With tab name T,
            // GetTabAttributeValue("140 ACI 030 00", T, "5V") returns "0.240A", and
            // GetTotalPowerSupply would add 0.240 for each such module in a rack.
            powerSupply.Add("140 ACI 030 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.240A"));

            // Every single-tab call builds its own new lists, so entries that carry the same
            // figures share no objects with each other.
            powerSupply.Add("140 ACI 040 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.360A"));
            powerSupply.Add("140 ACO 020 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.480A"));
            powerSupply.Add("140 ACO 130 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.550A"));
            powerSupply.Add("140 AII 330 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.400A"));
            // The key is compared by exact string equality, so "140 AII 330 10" and "140 AII 330
            // 00" are separate rows with different figures (1.500A and 0.400A).
            powerSupply.Add("140 AII 330 10",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "1.500A"));
            powerSupply.Add("140 AIO 330 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "2.500A"));
            // The current is stored as text such as "0.350A". GetTotalPowerSupply drops only the
            // last character before parsing, so every value added here must end in exactly one
            // unit character.
            powerSupply.Add("140 AMM 090 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.350A"));
            powerSupply.Add("140 ARI 030 10",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.200A"));
            powerSupply.Add("140 ATI 030 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.280A"));
            powerSupply.Add("140 AVI 030 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.280A"));
            powerSupply.Add("140 AVO 020 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.700A"));
            // A key does not have to follow the four-part pattern of its neighbours; "GEN ANA IO"
            // is found only when a rack element's "Ref" is exactly this text.
            powerSupply.Add("GEN ANA IO",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "1.0A"));
            // The currents do not have to use the same number of decimals: "1.0A" above and
            // "0.750A" here both parse, as 1.0 and 0.750.
            powerSupply.Add("140 CRP 312 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            // The "X" in "93X" is an ordinary character. Lookups never treat it as a wildcard, so
            // a reference such as "140 CRP 931 00" does not match this row.
            powerSupply.Add("140 CRP 93X 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            // This is the only entry built by AddEIAPowerSupply, which adds a second rail, "30V",
            // next to the usual "5V" pair.
            powerSupply.Add("140 EIA 921 00", AddEIAPowerSupply());
            // The NOC and NOE rows that follow all use the single-tab builder with a 5V figure;
            // only the current string differs between them.
            powerSupply.Add("140 NOC 771 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            powerSupply.Add("140 NOC 771 01",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            powerSupply.Add("140 NOC 780 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            powerSupply.Add("140 NOC 781 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            powerSupply.Add("140 NOE 311 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "1.0A"));
            powerSupply.Add("140 NOE 351 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "1.0A"));
            powerSupply.Add("140 NOE 771 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            powerSupply.Add("140 NOE 771 01",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            powerSupply.Add("140 NOE 771 10",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            powerSupply.Add("140 NOE 771 11",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            // Equal figures on different keys ("0.740A" here and for the next row) are stored
            // independently. Changing one row does not change the other.
            powerSupply.Add("140 NOG 111 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.740A"));
            // "2XX" is literal text, matched only by a "Ref" that is exactly "140 NOM 2XX 00".
            powerSupply.Add("140 NOM 2XX 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.740A"));
            powerSupply.Add("140 NRP 954 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            powerSupply.Add("140 NWM 100 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.750A"));
            powerSupply.Add("140 XBE 100 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.400A"));
            // Like "GEN ANA IO", this generic-looking key is an exact string and has no fallback
            // role. A module whose reference is missing from the table gets an empty string from
            // the lookups.
            powerSupply.Add("GEN NOM",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "1.0A"));
            powerSupply.Add("PTQ PDP MV1",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "1.0A"));
            powerSupply.Add("140 EHC 105 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.250A"));
            powerSupply.Add("140 EHC 202 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.650A"));
            // The DAI, DAM, DAO, DDI, DDM and DDO groups that follow each give one 5V current per
            // reference. Blank lines between groups change nothing at runtime.
            powerSupply.Add("140 DAI 340 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.180A"));
            powerSupply.Add("140 DAI 353 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.250A"));
            powerSupply.Add("140 DAI 440 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.180A"));
            powerSupply.Add("140 DAI 453 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.250A"));
            powerSupply.Add("140 DAI 540 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.180A"));
            powerSupply.Add("140 DAI 543 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.180A"));
            powerSupply.Add("140 DAI 553 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.250A"));
            powerSupply.Add("140 DAI 740 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.180A"));
            powerSupply.Add("140 DAI 753 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.250A"));
            powerSupply.Add("140 DAM 590 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.250A"));
            // Keys ending in 00, 10 and 20 within one group are still fully distinct strings, each
            // with its own Add.
            powerSupply.Add("140 DAO 840 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.350A"));

            powerSupply.Add("140 DAO 840 10",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.350A"));
            powerSupply.Add("140 DAO 842 10",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.350A"));
            powerSupply.Add("140 DAO 842 20",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.350A"));
            powerSupply.Add("140 DAO 853 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.320A"));

            powerSupply.Add("140 DDI 153 10",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.170A"));
            powerSupply.Add("140 DDI 353 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.330A"));
            powerSupply.Add("140 DDI 353 10",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.330A"));
            powerSupply.Add("140 DDI 364 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.270A"));
            powerSupply.Add("140 DDI 673 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.200A"));
            powerSupply.Add("140 DDI 841 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.200A"));
            powerSupply.Add("140 DDI 853 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.300A"));

            powerSupply.Add("140 DDM 390 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.330A"));
            powerSupply.Add("140 DDM 690 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.350A"));

            powerSupply.Add("140 DDO 153 10",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.350A"));
            powerSupply.Add("140 DDO 353 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.330A"));
            powerSupply.Add("140 DDO 353 01",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.330A"));
            powerSupply.Add("140 DDO 353 10",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.330A"));
            powerSupply.Add("140 DDO 364 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.250A"));
            powerSupply.Add("140 DDO 843 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.160A"));
            powerSupply.Add("140 DDO 885 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.650A"));

            powerSupply.Add("140 DII 330 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.400A"));
            // "2.200A" parses to 2.200 after the trailing "A" is removed, the same way as the
            // smaller figures around it.
            powerSupply.Add("140 DIO 330 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "2.200A"));
            powerSupply.Add("140 DRA 840 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "1.100A"));
            powerSupply.Add("140 DRC 830 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.560A"));
            powerSupply.Add("140 DSI 353 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.250A"));
            powerSupply.Add("140 DVO 853 00",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.500A"));
            // A third generic-style key. Adding another row with this same key would throw inside
            // the static constructor and break initialization of the whole class.
            powerSupply.Add("GEN IO",
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "1.0A"));

            // Indentation varies from here on but has no effect. These rows are built exactly like
            // the ones above.
            powerSupply.Add("140 DCF 077 00", 
                            AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                    "5V", "0.300A"));
            powerSupply.Add("140 ERT 854 10",
                           AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                   "5V", "0.300A"));
            powerSupply.Add("140 ERT 854 20",
                           AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                   "5V", "0.300A"));
            powerSupply.Add("140 ESI 062 10",
                          AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                  "5V", "0.300A"));
            powerSupply.Add("140 HLI 340 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.400A"));
            powerSupply.Add("140 XCP 900 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.100A"));
            powerSupply.Add("140 MSB 101 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.750A"));
            powerSupply.Add("140 MSC 101 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.0A"));
            powerSupply.Add("141 MMS 425 01",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "2.500A"));
            powerSupply.Add("141 MMS 535 02",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "3.0A"));
            // Whole-amp values such as "3A" still work in GetTotalPowerSupply: removing the last
            // character leaves "3", which parses to 3. GetTotalPowerSupply skips a rack element
            // when DeviceReference.IsPowerSupply is true for its reference.
            powerSupply.Add("140 CPS 111 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "3A"));
            // "11A" is reduced to "11" by the same one-character strip, giving 11.
            powerSupply.Add("140 CPS 114 20",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "11A"));
            // As with "93X", the "X" in "114 X0" is literal, so only an exact match finds this 8A
            // row.
            powerSupply.Add("140 CPS 114 X0",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "8A"));
            powerSupply.Add("140 CPS 124 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "8A"));
            powerSupply.Add("140 CPS 124 20",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "11A"));
            powerSupply.Add("140 CPS 211 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "3A"));
            powerSupply.Add("140 CPS 214 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "8A"));
            powerSupply.Add("140 CPS 224 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "8A"));
            powerSupply.Add("140 CPS 414 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "8A"));
            powerSupply.Add("140 CPS 424 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "8A"));
            powerSupply.Add("140 CPS 511 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "3A"));
            powerSupply.Add("140 CPS 524 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "8A"));
            powerSupply.Add("140 CPU 311 10",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.800A"));
            // The "A/U" suffix, slash included, is part of the key. A reference must carry the
            // same suffix to match.
            powerSupply.Add("140 CPU 434 12A/U",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.800A"));
            powerSupply.Add("140 CPU 534 14A/U",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.800A"));
            powerSupply.Add("140 CPU 651 50",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "2.160A"));
            powerSupply.Add("140 CPU 651 60",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "2.760A"));

            powerSupply.Add("140 CPU 652 60",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "2.760A"));
            powerSupply.Add("140 CPU 671 60",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "2.500A"));
            powerSupply.Add("140 CPU 672 60",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "2.500A"));
            powerSupply.Add("140 CPU 672 61",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "2.500A"));
            powerSupply.Add("140 CRA 93X 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.750A"));
            powerSupply.Add("140 CRA 312 00",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.750A"));
            // Two literal "X" characters; matching is still exact equality.
            powerSupply.Add("140 CRA 21X X0",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "3A"));
            // The short key "8030" is a separate row from the longer "8030 ..." keys further down,
            // because matching is exact and never by prefix.
            powerSupply.Add("8030",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.750A"));
            

            // Rail names and currents are paired by position: "4.3V" gets "0.001A" and "5V" gets
            // "0.065A", all in one tab. Reordering one array without the other would swap the
            // figures.
            powerSupply.Add("B846",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.001A", "0.065A" }));
            powerSupply.Add("B872",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.005A", "0.700A" }));
            powerSupply.Add("B873",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.300A", "0.300A" }));
            powerSupply.Add("B875",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.975A", "0.650A" }));

            powerSupply.Add("B802",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.240A", "0.076A" }));
            // A three-rail entry. The pairs keep array order, so GetXAxisKeys and GetXAxisValues
            // return ["-5V", "4.3V", "5V"] for it.
            powerSupply.Add("B803",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "4.3V", "5V" }, new[] { "0.002A", "0.001A", "0.027A" }));

            powerSupply.Add("B804",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.480A", "0.076A" }));
            powerSupply.Add("B805",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "4.3V", "5V" }, new[] { "0.014A", "0.001A", "0.040A" }));
            powerSupply.Add("B806",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.001A", "0.210A" }));
            powerSupply.Add("B807",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.002A", "0.080A" }));
            powerSupply.Add("B808",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.480A", "0.076A" }));
            powerSupply.Add("B809",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "4.3V", "5V" }, new[] { "0.015A", "0.001A", "0.042A" }));
            // Summing the "5V" parameter picks only the 5V pair of each multi-rail row, for
            // example 0.050 here, and ignores the 4.3V figure.
            powerSupply.Add("B810",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.240A", "0.050A" }));


            // The currents in the two arrays are separate strings and may differ freely, as
            // "0.800A" and "0.107A" do here.
            powerSupply.Add("B814",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.800A", "0.107A" }));
            powerSupply.Add("B817",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "4.3V", "5V" }, new[] { "0.008A", "0.002A", "0.025A" }));
            powerSupply.Add("B818",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.010A", "0.300A" }));
            powerSupply.Add("B819",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.001A", "0.025A" }));
            powerSupply.Add("B820",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.080A", "0.090A" }));
            powerSupply.Add("B821",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "4.3V", "5V" }, new[] { "0.010A", "0.001A", "0.027A" }));
            powerSupply.Add("B824",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.260A", "0.032A" }));
            powerSupply.Add("B825",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "4.3V", "5V" }, new[] { "0.015A", "0.002A", "0.027A" }));
            powerSupply.Add("B826",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.001A", "0.090A" }));
            powerSupply.Add("B827",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.001A", "0.030A" }));
            powerSupply.Add("B828",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.220A", "0.032A" }));
            powerSupply.Add("B829",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.001A", "0.027A" }));
            powerSupply.Add("B832",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.235A", "0.032A" }));
            powerSupply.Add("B833",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.002A", "0.027A" }));
            powerSupply.Add("B836",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.603A", "0.050A" }));
            // Every multi-rail call in this constructor passes arrays of equal length, so
            // AddMultipleTabPowerSupply never hits its null return for these rows.
            powerSupply.Add("B837",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "4.3V", "5V" }, new[] { "0.015A", "0.001A", "0.040A" }));

            powerSupply.Add("B838",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.001A", "0.160A" }));
            powerSupply.Add("B840",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V" }, new[] { "0.400A", "0.067A" }));

            // This row has no "4.3V" pair. A 4.3V lookup returns an empty string, so the module
            // adds 0 to a 4.3V total.
            powerSupply.Add("B842",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "5V" }, new[] { "0.001A", "0.006A" }));
            // The trailing comma is allowed in a C# array initializer and adds no element, so both
            // arrays still have three items.
            powerSupply.Add("B849",
                            AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "4.3V", "5V", }, new[] { "0.015A", "0.001A", "0.040A" }));
            powerSupply.Add("B853",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "4.3V", "5V", }, new[] { "0.015A", "0.001A", "0.040A" }));
            powerSupply.Add("B855",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "-5V", "4.3V", "5V", }, new[] { "0.015A", "0.001A", "0.080A" }));
            powerSupply.Add("B862",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V", }, new[] { "0.100A", "0.100A" }));
            powerSupply.Add("B863",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V", }, new[] { "0.010A", "0.350A" }));
            
            powerSupply.Add("B864",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V", }, new[] { "0.180A", "0.220A" }));

            powerSupply.Add("B865",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V", }, new[] { "0.600A", "0.400A" }));
            powerSupply.Add("B868",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V", }, new[] { "0.100A", "0.100A" }));
            powerSupply.Add("B869",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V", }, new[] { "0.600A", "0.400A" }));
            powerSupply.Add("B881",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V", }, new[] { "0.240A", "0.300A" }));
            powerSupply.Add("B882",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V", }, new[] { "0.010A", "0.300A" }));
            // "0.1A" uses fewer decimals than its neighbours, which is fine because parsing only
            // needs the last character removed.
            powerSupply.Add("B883",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V", }, new[] { "0.005A", "0.1A" }));
            powerSupply.Add("B884",
                           AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                new[] { "4.3V", "5V", }, new[] { "0.002A", "0.050A" }));
            // The largest 4.3V current among the multi-rail rows. Like the others it is stored as
            // text and converted only when totals are computed.
            powerSupply.Add("B885",
                          AddMultipleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                               new[] { "4.3V", "5V", }, new[] { "1.760A", "0.500A" }));


            // The DG1, DG2, DG4 and DG8 rows carry identical figures but are four separate keys,
            // each with its own list objects.
            powerSupply.Add("8030 CRM 931 DG1",
                         AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                 "5V", "0.900A"));
            powerSupply.Add("8030 CRM 931 DG2",
                         AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                 "5V", "0.900A"));
            powerSupply.Add("8030 CRM 931 DG4",
                         AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                 "5V", "0.900A"));
            powerSupply.Add("8030 CRM 931 DG8",
                         AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                 "5V", "0.900A"));

            // The "8030 RIM" and "8030 ROM" rows from here on go back to the single-tab builder
            // with one 5V pair each.
            powerSupply.Add("8030 RIM 121 F",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.400A"));

            powerSupply.Add("8030 RIM 123",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.875A"));

            powerSupply.Add("8030 RIM 126",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.250A"));
            powerSupply.Add("8030 RIM 127",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.0A"));
            powerSupply.Add("8030 RIM 131",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.200A"));
            powerSupply.Add("8030 RIM 144",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.625A"));
            powerSupply.Add("8030 ROM 121",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.500A"));
            powerSupply.Add("8030 ROM 122",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.200A"));

            powerSupply.Add("8030 ROM 131",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.500A"));
            powerSupply.Add("8030 ROM 141",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.900A"));
            // The underscore is part of the key, so only a reference spelled exactly "8030 ROM
            // 121_125" finds this row.
            powerSupply.Add("8030 ROM 121_125",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.400A"));
            powerSupply.Add("8030 RIM 101_361",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.300A"));
            powerSupply.Add("8030 RIM 331",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.600A"));
            powerSupply.Add("8030 RIM 731",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.600A"));
            powerSupply.Add("8030 ROM 221_431",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.950A"));
            powerSupply.Add("8030 ROM 271",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.900A"));
            powerSupply.Add("8030 ROM 441",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.980A"));
            powerSupply.Add("8030 ROM 871",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "1.410A"));
            // The last row. Any entry added after it must use a new key, or the static constructor
            // throws when it runs.
            powerSupply.Add("8030 SIM 116",
                        AddSingleTabPowerSupply(LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(),
                                                "5V", "0.070A"));


        }

        /// <summary>
        /// Builds the smallest entry shape, one tab holding one pair. For example ("T", "5V",
        /// "0.240A") gives [{ "T": [("5V","0.240A")] }]. Every call returns new list and dictionary
        /// objects.
        /// </summary>
        private static List<Dictionary<string, List<KeyValuePair<string, string>>>> AddSingleTabPowerSupply(string tabName, string parameterName, string parameterValue)
        {

            // The inner list holds the rail/current pair that the lookups later match on its Key.
            var power = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(parameterName, parameterValue)
                };

            // The outer list has one element, so GetTabCount reports 1 for every device built this
            // way.
            var power1 = new List<Dictionary<string, List<KeyValuePair<string, string>>>>
                {
                    new Dictionary<string, List<KeyValuePair<string, string>>>
                        {{tabName, power}
                        }
                };
            return power1;
        }

        /// <summary>
        /// Builds the two-rail entry used for the EIA module. Its tab name is read from the
        /// resource dictionary here instead of being passed in, but it is the same "Power_Supply"
        /// text the other builders receive.
        /// </summary>
        private static List<Dictionary<string, List<KeyValuePair<string, string>>>> AddEIAPowerSupply()
        {
            // The pairs stay in this order, so rail-name queries return ["5V", "30V"].
            // GetXAxisValue(..., "30V") gives "0.120A".
            var eIAPowerSupply = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("5V", "0.250A"),
                    new KeyValuePair<string, string>("30V", "0.120A")
                };

            // Same one-element-list, one-key-dictionary nesting as the single-tab builder, so the
            // shared getters read it without special cases.
            var eIAPowerSupplyList = new List<Dictionary<string, List<KeyValuePair<string, string>>>>
                {
                    new Dictionary<string, List<KeyValuePair<string, string>>>
                        {{LanguageSpecificResourceLoader.Dictionary["Power_Supply"].ToString(), eIAPowerSupply}
                        }
                };
            return eIAPowerSupplyList;
        }

        /// <summary>
        /// Zips rail names with currents by index into one tab of several pairs. For B873,
        /// ["4.3V","5V"] and ["0.300A","0.300A"] give [("4.3V","0.300A"), ("5V","0.300A")].
        /// </summary>
        private static List<Dictionary<string, List<KeyValuePair<string, string>>>> AddMultipleTabPowerSupply(string tabName, IList<string> xAxisKeys, IList<string> xAxisValues)
        {

            var multipleTabPowerSupply = new List<KeyValuePair<string, string>>();
            // The pairing is built only when both lists have the same length. With a mismatch no
            // partial pairing is attempted.
            if (xAxisKeys.Count() == xAxisValues.Count())
            {
                // The loop visits indexes 0..Count-1 of the keys, which the check above guarantees
                // are also valid for the values.
                for (int i = 0; i < xAxisKeys.Count(); i++)
                {
                    multipleTabPowerSupply.Add(new KeyValuePair<string, string>(xAxisKeys[i], xAxisValues[i]));
                }

                // Wraps the pairs in a single tab keyed by the localized "Power_Supply" text, as
                // the other builders do.
                var powerSupplyTab = new List<Dictionary<string, List<KeyValuePair<string, string>>>>
                                         {
                                             new Dictionary
                                                 <string,
                                                         List<KeyValuePair<string, string>>>
                                                 {
                                                     {
                                                         LanguageSpecificResourceLoader.
                                                             Dictionary["Power_Supply"].ToString
                                                             (), multipleTabPowerSupply
                                                         }
                                                 }
                                         };
                return powerSupplyTab;
            }

            // Reached only on a length mismatch. The caller then stores null as that device's
            // entry.
            return null;
        }

        /// <summary>
        /// Walks device, then tab, then pair, and returns the current string of the first pair
        /// whose key equals keyName. Example: ("140 EIA 921 00", T, "5V") gives "0.250A". Every
        /// comparison uses exact string equality, and the result is an empty string if device, tab
        /// or rail is not found.
        /// </summary>
        public static string GetTabAttributeValue(string deviceName, string tabName, string keyName)
        {
            // On an empty table the method goes straight to the empty-string return.
            if (powerSupply != null && powerSupply.Count > 0)
            {
                // Scans all keys in sequence instead of using a keyed lookup. Keys are unique, so
                // at most one device matches and the result is the same.
                foreach (var device in powerSupply.Keys)
                {
                    if (device == deviceName)
                    {
                        // Each device can hold several tab dictionaries. They are searched in list
                        // order and the first hit returns.
                        foreach (var tabs in powerSupply[device])
                        {
                            var tablist = tabs.Keys;
                            foreach (var tab in tablist)
                            {
                                // Tab names are compared exactly, so the caller must pass the same
                                // localized text the constructor stored.
                                if (tab == tabName)
                                {
                                    List<KeyValuePair<string, string>> tabAttributeValues = tabs[tab];
                                    // Filters the pairs to the requested rail. The return inside
                                    // the loop means only the first matching pair counts, even if
                                    // a rail were listed twice.
                                    foreach (var tabAttributeValue in tabAttributeValues.Where(iii => iii.Key == keyName))
                                    {
                                        return tabAttributeValue.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Callers such as GetTotalPowerSupply treat this empty string as "no figure" and skip
            // the module.
            return string.Empty;
        }

        /// <summary>
        /// Returns the number of tab dictionaries for a device. That is 1 for every entry built in
        /// the constructor, and 0 when the reference is not a key.
        /// </summary>
        public static int GetTabCount(string deviceName)
        {
            return PowerSupplyResources.Keys.Contains(deviceName) ? PowerSupplyResources[deviceName].Count : 0;
        }

        /// <summary>
        /// The same index selects both the tab dictionary and the key inside it. Every entry built
        /// here has one dictionary with one key, so index 0 returns the localized tab name for
        /// them. An unknown device throws KeyNotFoundException from the indexer.
        /// </summary>
        public static string GetTabName(string deviceName, int index)
        {
            return PowerSupplyResources[deviceName].ElementAt(index).Keys.ElementAt(index);
        }

        /// <summary>
        /// Despite its name, this returns the rail names (the Key of each pair), not the currents.
        /// For "B805" with tabIndex 0 it gives ["-5V", "4.3V", "5V"]. The tab is picked by
        /// position: the first key in the dictionary at tabIndex.
        /// </summary>
        public static List<string> GetXAxisValues(string deviceName, int tabIndex, string tabName)
        {
            // Reads the first key of that tab dictionary, which for the entries built here is the
            // only one.
            var firstTabName = PowerSupplyResources[deviceName].ElementAt(tabIndex).Keys.ElementAt(0);
            List<KeyValuePair<string, string>> tabvalues = PowerSupplyResources[deviceName].ElementAt(tabIndex)[firstTabName];

            // Projects each pair to its key. Order follows the pair list, so it matches the array
            // order given to the builder.
            return tabvalues.Select(keyPair => keyPair.Key).ToList();
        }

        /// <summary>
        /// Collects rail names from every tab dictionary whose key equals tabName and concatenates
        /// them. For "140 EIA 921 00" this gives ["5V", "30V"]. A tab name with no match gives an
        /// empty list. A device that is not in the table throws KeyNotFoundException from the
        /// indexer.
        /// </summary>
        public static List<string> GetXAxisKeys(string deviceName, string tabName)
        {
            var tabvaluesList = new List<string>();

            // ReSharper disable LoopCanBeConvertedToQuery
            foreach (var powerSupplyResource in PowerSupplyResources[deviceName])
                foreach (List<KeyValuePair<string, string>> values in powerSupplyResource.Where(tab => tab.Key == tabName).Select(tab => tab.Value))
                    tabvaluesList.AddRange(values.Select(keyPair => keyPair.Key));
            // ReSharper restore LoopCanBeConvertedToQuery
            return tabvaluesList;
        }

        /// <summary>
        /// Returns the current string for one rail of one tab, for example ("B842", T, "-5V") gives
        /// "0.001A". The loops stop at the first matching pair, and the result is an empty string
        /// when tab or rail is absent. An unknown device throws from the indexer, which is unlike
        /// GetTabAttributeValue.
        /// </summary>
        public static string GetXAxisValue(string deviceName, string tabName, string xAxisKeyName)
        {
            foreach (var powerSupplyResource in PowerSupplyResources[deviceName])
                foreach (var tab in powerSupplyResource)
                    if (tab.Key == tabName)
                    {
                        // The tab's value is the ordered pair list, which is scanned here from
                        // first to last.
                        List<KeyValuePair<string, string>> values = tab.Value;
                        foreach (var value in values)
                            if (value.Key == xAxisKeyName)
                            {
                                return value.Value;
                            }
                    }
            // An empty string when no pair matched, the same empty result GetTabAttributeValue
            // uses.
            return "";
        }

        /// <summary>
        /// Sums one rail's current over every module in the rack. For tabName T and "5V", a rack
        /// holding "140 ACI 030 00" (0.240A) and "140 NOE 771 00" (0.750A) totals 0.990. Modules
        /// without a matching row add nothing, and an empty rack returns 0.
        /// </summary>
        public static decimal GetTotalPowerSupply(ILayoutRack rack, string tabName, string parameterName)
        {
            decimal total = 0;

            foreach (var layoutElement in rack.LayoutElements)
            {
                // Each layout element is cast to ILayoutDataInfoManupulator to read its "Ref" node
                // value. An element that does not implement that interface makes the cast throw
                // InvalidCastException.
                var deviceRefName = ((ILayoutDataInfoManupulator)(layoutElement)).NodeInfo["Ref"];

                // Elements for which DeviceReference.IsPowerSupply is true are skipped, so their
                // own figures never enter the total.
                if (!DeviceReference.IsPowerSupply(deviceRefName))
                {
                    var powerSupply = GetTabAttributeValue(deviceRefName, tabName, parameterName);

                    // Strips the last character, the unit letter, and parses with the invariant
                    // culture, so "0.240" is read with a dot decimal separator whatever the
                    // current UI culture. "0.240A" becomes 0.240, and "11A" becomes 11.
                    if (!string.IsNullOrEmpty(powerSupply))
                        total = total + Convert.ToDecimal(powerSupply.Substring(0,powerSupply.Length-1), CultureInfo.InvariantCulture);
                }
            }

            return total;
        }

        /// <summary>
        /// Returns true as soon as any element's "Ref" contains the substring "EIA", for example
        /// "140 EIA 921 00". The check is case-sensitive and matches anywhere in the string, not
        /// only exact table keys. It uses the same interface cast as GetTotalPowerSupply and
        /// returns false for an empty rack.
        /// </summary>
        public static bool IsEIAModulePresent(ILayoutRack rack)
        {
            return rack.LayoutElements.Select(layoutElement =>
                                                ((ILayoutDataInfoManupulator) (layoutElement)).NodeInfo["Ref"]).
                Any(deviceReference => deviceReference.Contains("EIA"));
        }
    }
}

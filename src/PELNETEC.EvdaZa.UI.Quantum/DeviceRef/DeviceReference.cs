/*
 * Builds a static lookup table that groups Quantum module reference numbers by category, each
 * paired with a localized description, and offers helpers that classify a reference number. The
 * static constructor fills the table once, before the first use of any static member. Each
 * description is read from the language resource dictionary at that moment, so the text reflects
 * whatever language is loaded then and does not follow later changes. GetDescription searches the
 * table by exact reference number. IsPowerSupply and GetBarBrushForDevice never consult the table
 * and only test the string for code fragments. Because the table is exposed through a property
 * with a public setter, replacing it changes what GetDescription later finds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using PELNETEC.EvdaZa.Resources.Quantum;
using PELNETEC.EvdaZa.UI.Quantum.Resources;

namespace PELNETEC.EvdaZa.UI.Quantum.DeviceRef
{
    public static class DeviceReference
    {
        /// <summary>
        /// Maps a category name to an ordered list of pairs, where each Key is a reference number
        /// and each Value is its already-resolved description text.
        /// </summary>
        private static Dictionary<string, List<KeyValuePair<string, string>>> _quantumReferenceData;

        static DeviceReference()
        {
            // This must be the first step: the Add calls below go through the QuantumRefData
            // property, whose getter returns this field, so adding before this assignment would
            // dereference null.
            _quantumReferenceData = new Dictionary<string, List<KeyValuePair<string, string>>>();
            
            //Analog Modules
            List<KeyValuePair<string, string>> analogData = new List<KeyValuePair<string, string>>();
            // Each entry resolves its description immediately with ToString, so the list stores
            // plain strings rather than resource references; switching language afterwards does
            // not update these values.
            analogData.Add(new KeyValuePair<string, string>("140 ACI 030 00", LanguageSpecificResourceLoader.Dictionary["AN_IN_8CH_UNIPLOAR"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 ACI 040 00", LanguageSpecificResourceLoader.Dictionary["AN_IN_16CH_CURR"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 ACO 020 00", LanguageSpecificResourceLoader.Dictionary["AN_OUT_4CH_CURR"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 ACO 130 00", LanguageSpecificResourceLoader.Dictionary["AN_OUT_8CH_CURR"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 AII 330 00", LanguageSpecificResourceLoader.Dictionary["IS_AN_IN_"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 AII 330 10", LanguageSpecificResourceLoader.Dictionary["IS_AN_IN_8CH_CURR"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 AIO 330 00", LanguageSpecificResourceLoader.Dictionary["IS_AN_OUT"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 AMM 090 00", LanguageSpecificResourceLoader.Dictionary["AN_4CH_IN_/_2CH_OUT"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 ARI 030 10", LanguageSpecificResourceLoader.Dictionary["RTD_IN_8CH"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 ATI 030 00", LanguageSpecificResourceLoader.Dictionary["TC_IN_8CH"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 AVI 030 00", LanguageSpecificResourceLoader.Dictionary["AN_IN_8CH_BIPLOAR"].ToString()));
            analogData.Add(new KeyValuePair<string, string>("140 AVO 020 00", LanguageSpecificResourceLoader.Dictionary["AN_OUT_4CH_VOLT"].ToString()));
            // Entries whose key starts with "GEN" also take part in GetBarBrushForDevice, where
            // the "GEN" test decides their brush because none of the earlier analog fragments
            // occur in these keys.
            analogData.Add(new KeyValuePair<string, string>("GEN ANA IO", LanguageSpecificResourceLoader.Dictionary["Analog_INPUTS/OUTPUTS_generic_module"].ToString()));
            // Category names are Dictionary keys, so each must be distinct; a second Add with the
            // same name throws ArgumentException and aborts the static constructor, which makes
            // the type unusable for the rest of the process.
            QuantumRefData.Add("Analog", analogData);

            //Communication Modules
            List<KeyValuePair<string, string>> communicationData = new List<KeyValuePair<string, string>>();
            communicationData.Add(new KeyValuePair<string, string>("140 CRP 312 00", LanguageSpecificResourceLoader.Dictionary["TSX_Quantum_Ethernet_RIO_Head"].ToString()));
            // A key containing a literal X is matched only as written: GetDescription compares
            // with ==, so a concrete number such as one with a digit in place of X finds no entry
            // here and gets "".
            communicationData.Add(new KeyValuePair<string, string>("140 CRP 93X 00", LanguageSpecificResourceLoader.Dictionary["RIO_HEAD_S908"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 CRP IR1", LanguageSpecificResourceLoader.Dictionary["TSX_Quantum_Ethernet_RIO_Head"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 EIA 921 00", LanguageSpecificResourceLoader.Dictionary["AS-I_1_CHANNEL"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOC 771 00", LanguageSpecificResourceLoader.Dictionary["QUANTUM_ETHERNET/IP_MODULE"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOC 771 01", LanguageSpecificResourceLoader.Dictionary["QUANTUM_ETHERNET_MODULE"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOC 780 00", LanguageSpecificResourceLoader.Dictionary["TSX_Quantum_Ethernet_DIO_Head_"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOC 781 00", LanguageSpecificResourceLoader.Dictionary["TSX_Quantum_Ethernet_Control_Module"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOE 311 00", LanguageSpecificResourceLoader.Dictionary["QUANTUM_ST/MAX_ETHERNET_MODULE_(TWISTED_PAIR)"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOE 351 00", LanguageSpecificResourceLoader.Dictionary["QUANTUM_ST/MAX_ETHERNET_MODULE_(FIBER_OPTIC)"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOE 771 00", LanguageSpecificResourceLoader.Dictionary["ETHERNET_TCP/IP,_BASIC_WEB_SERVICE_MODULE"].ToString()));
            // Different reference numbers may share one resource key, so two entries can carry
            // identical description text; only the reference number has to differ for a lookup to
            // tell them apart.
            communicationData.Add(new KeyValuePair<string, string>("140 NOE 771 01", LanguageSpecificResourceLoader.Dictionary["ETHERNET_TCP/IP,_BASIC_WEB_SERVICE_MODULE"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOE 771 10", LanguageSpecificResourceLoader.Dictionary["ETHERNET_TCP/IP,_CONFIGURABLE_WEB_SERVICE_MODULE"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOE 771 11", LanguageSpecificResourceLoader.Dictionary["ETHERNET_TCP/IP,_CONFIGURABLE_WEB_SERVICE_MODULE"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOG 111 00", LanguageSpecificResourceLoader.Dictionary["A-Line_1/SFB_bus_Master_Module"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NOM 2XX 00", LanguageSpecificResourceLoader.Dictionary["MN1_MB+"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 NWM 100 00", LanguageSpecificResourceLoader.Dictionary["FACTORYCAST_HMI_WEB_SERVICE_MODULE"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("140 XBE 100 00", LanguageSpecificResourceLoader.Dictionary["EXPANDER"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("GEN NOM", LanguageSpecificResourceLoader.Dictionary["NOM_type_generic_module"].ToString()));
            communicationData.Add(new KeyValuePair<string, string>("PTQ PDP MV1", LanguageSpecificResourceLoader.Dictionary["Profibus_DP/DPV1_Master_Module"].ToString()));
            // Counting keys contain none of the fragments GetBarBrushForDevice tests, so those
            // modules fall through to CommonBarBrush.
            QuantumRefData.Add("Communication", communicationData);

            //Counting Modules
            List<KeyValuePair<string, string>> countingData = new List<KeyValuePair<string, string>>();
            countingData.Add(new KeyValuePair<string, string>("140 EHC 105 00", LanguageSpecificResourceLoader.Dictionary["HIGH_SPEED_CNT_5CH"].ToString()));
            countingData.Add(new KeyValuePair<string, string>("140 EHC 202 00", LanguageSpecificResourceLoader.Dictionary["HIGH_SPEED_CNT_2CH"].ToString()));
            QuantumRefData.Add("Counting", countingData);

            //Discrete Modules
            List<KeyValuePair<string, string>> discreteData = new List<KeyValuePair<string, string>>();
            discreteData.Add(new KeyValuePair<string, string>("140 DAI 340 00", LanguageSpecificResourceLoader.Dictionary["AC_IN_24V_16x1"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAI 353 00", LanguageSpecificResourceLoader.Dictionary["AC_IN_24V_4x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAI 440 00", LanguageSpecificResourceLoader.Dictionary["AC_IN_48V_16x1"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAI 453 00", LanguageSpecificResourceLoader.Dictionary["AC_IN_48V_4x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAI 540 00", LanguageSpecificResourceLoader.Dictionary["AC_IN_115V_16x1"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAI 543 00", LanguageSpecificResourceLoader.Dictionary["AC_IN_115V_2x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAI 553 00", LanguageSpecificResourceLoader.Dictionary["AC_IN_115V_4x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAI 740 00", LanguageSpecificResourceLoader.Dictionary["AC_IN_230V_16x1"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAI 753 00", LanguageSpecificResourceLoader.Dictionary["AC_IN_230V_4x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAM 590 00", LanguageSpecificResourceLoader.Dictionary["AC_IN/OUT_115V_16/8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAO 840 00", LanguageSpecificResourceLoader.Dictionary["AC_OUT_24-230V_16x1"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAO 840 10", LanguageSpecificResourceLoader.Dictionary["AC_OUT_24-115V_16x1"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAO 842 10", LanguageSpecificResourceLoader.Dictionary["AC_OUT_100-230V_4x4"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAO 842 20", LanguageSpecificResourceLoader.Dictionary["AC_OUT_24-48V_4x4"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DAO 853 00", LanguageSpecificResourceLoader.Dictionary["AC_OUT_24-230V_4x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDI 153 10", LanguageSpecificResourceLoader.Dictionary["DC_IN_5V_1x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDI 353 00", LanguageSpecificResourceLoader.Dictionary["DC_IN_24V_4x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDI 353 10", LanguageSpecificResourceLoader.Dictionary["24VDC_IN_TRUE_LOW"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDI 364 00", LanguageSpecificResourceLoader.Dictionary["DC_INPUT_24V_DC_6x16_SINK"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDI 673 00", LanguageSpecificResourceLoader.Dictionary["125VDC_IN_24PT_3x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDI 841 00", LanguageSpecificResourceLoader.Dictionary["DC_IN_10-60V_8x2"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDI 853 00", LanguageSpecificResourceLoader.Dictionary["DC_IN_10-60V_4x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDM 390 00", LanguageSpecificResourceLoader.Dictionary["DC_IN/OUT_24V_16/8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDM 690 00", LanguageSpecificResourceLoader.Dictionary["125VDC_4_I/4_O_HPO"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDO 153 10", LanguageSpecificResourceLoader.Dictionary["DC_OUT_5V_4x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDO 353 00", LanguageSpecificResourceLoader.Dictionary["DC_OUT_24V_4x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDO 353 01", LanguageSpecificResourceLoader.Dictionary["DC_Output_24V_DC_4x8_source"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDO 364 00", LanguageSpecificResourceLoader.Dictionary["DC_Output_24V_DC_6x16_source"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDO 843 00", LanguageSpecificResourceLoader.Dictionary["DC_OUT_10-60V_2x8"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DDO 885 00", LanguageSpecificResourceLoader.Dictionary["125VDC_OUT_2x6"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DII 330 00", LanguageSpecificResourceLoader.Dictionary["I.S._DIGITAL_INPUT"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DIO 330 00", LanguageSpecificResourceLoader.Dictionary["I.S._DIGITAL_OUTPUT"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DRA 840 00", LanguageSpecificResourceLoader.Dictionary["RELAYOUT_16x1_NO"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DSI 353 00", LanguageSpecificResourceLoader.Dictionary["SUPERVIDES_24V_DC_INPUT"].ToString()));
            discreteData.Add(new KeyValuePair<string, string>("140 DVO 853 00", LanguageSpecificResourceLoader.Dictionary["VERIFIED_OUTPUT_10-30V"].ToString()));
            // "GEN IO" is caught by the "GEN" test in GetBarBrushForDevice before the discrete
            // checks run; it contains no "DAI", "DDI" or similar fragment in any case.
            discreteData.Add(new KeyValuePair<string, string>("GEN IO", LanguageSpecificResourceLoader.Dictionary["Discrete_INPUTS/OUTPUTS_generic_module"].ToString()));
            QuantumRefData.Add("Discrete", discreteData);

            //Expert Modules
            List<KeyValuePair<string, string>> expertData = new List<KeyValuePair<string, string>>();
            // Only some expert keys match a colour rule: "140 HLI 340 00" hits the "HLI" test and
            // gets DDIBrush, while the remaining keys listed here contain none of the tested
            // fragments and get CommonBarBrush.
            expertData.Add(new KeyValuePair<string, string>("140 DCF 077 00", LanguageSpecificResourceLoader.Dictionary["DCF_CLOCK"].ToString()));
            expertData.Add(new KeyValuePair<string, string>("140 ERT 854 10", LanguageSpecificResourceLoader.Dictionary["TIME_STAMP_MODULE"].ToString()));
            expertData.Add(new KeyValuePair<string, string>("140 ERT 854 20", LanguageSpecificResourceLoader.Dictionary["TIME_STAMP_MODULE"].ToString()));
            expertData.Add(new KeyValuePair<string, string>("140 HLI 340 00", LanguageSpecificResourceLoader.Dictionary["HS-LTCH/INTPT-16"].ToString()));
            expertData.Add(new KeyValuePair<string, string>("140 XCP 900 00", LanguageSpecificResourceLoader.Dictionary["BATTERY_BACKUP"].ToString()));
            expertData.Add(new KeyValuePair<string, string>("140 ESI 062 10", LanguageSpecificResourceLoader.Dictionary["ASCII_I/F_2CH"].ToString()));
            QuantumRefData.Add("Expert", expertData);

            //Motion Modules
            List<KeyValuePair<string, string>> motionData = new List<KeyValuePair<string, string>>();
            motionData.Add(new KeyValuePair<string, string>("140 MSB 101 00", LanguageSpecificResourceLoader.Dictionary["MOTION_INC_ENC_1AX"].ToString()));
            motionData.Add(new KeyValuePair<string, string>("140 MSC 101 00", LanguageSpecificResourceLoader.Dictionary["MOTION_ENC/RES_1AX"].ToString()));
            QuantumRefData.Add("Motion", motionData);

            //Supply Modules
            List<KeyValuePair<string, string>> supplyData = new List<KeyValuePair<string, string>>();
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 111 00", LanguageSpecificResourceLoader.Dictionary["AC_Standalone_PS_115/230V_3A"].ToString()));
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 114 20", LanguageSpecificResourceLoader.Dictionary["AC_Summable_PS_120/230V_11A"].ToString()));
            // As with the other X keys, "140 CPS 114 X0" is stored literally; IsPowerSupply still
            // returns true for any CPS number because it tests only the "CPS" fragment, not this
            // entry.
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 114 X0", LanguageSpecificResourceLoader.Dictionary["AC_Standalone_PS_115/230V_8A"].ToString()));
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 124 00", LanguageSpecificResourceLoader.Dictionary["AC_Redundant_PS_115/230V_8A"].ToString()));
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 124 20", LanguageSpecificResourceLoader.Dictionary["AC_Redundant_PS_120/230V_11A"].ToString()));
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 211 00", LanguageSpecificResourceLoader.Dictionary["DC_Standalone_PS_24V_3A"].ToString()));
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 214 00", LanguageSpecificResourceLoader.Dictionary["DC_Summable_PS_24V_8A"].ToString()));
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 224 00", LanguageSpecificResourceLoader.Dictionary["DC_Redundant_PS_24V_8A"].ToString()));
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 414 00", LanguageSpecificResourceLoader.Dictionary["DC_Summable_PS_48V_8A"].ToString()));
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 424 00", LanguageSpecificResourceLoader.Dictionary["DC_Redundant_PS_48V_8A"].ToString()));
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 511 00", LanguageSpecificResourceLoader.Dictionary["DC_Standalone_PS_125V_3A"].ToString()));
            supplyData.Add(new KeyValuePair<string, string>("140 CPS 524 00", LanguageSpecificResourceLoader.Dictionary["DC_Redundant_PS_125V_8A"].ToString()));
            // Each supply key contains "CPS", so IsPowerSupply returns true for every one of them,
            // and GetBarBrushForDevice returns CommonBarBrush because no colour rule tests that
            // fragment.
            QuantumRefData.Add("Supply", supplyData);

        }

        /// <summary>
        /// Public read and write access to the shared table; GetDescription reads through this
        /// property, so a list added to or a dictionary assigned here is what later lookups search.
        /// Assigning null makes GetDescription throw when it enumerates Keys.
        /// </summary>
        public static Dictionary<string, List<KeyValuePair<string, string>>> QuantumRefData
        {
            get
            {
                return _quantumReferenceData;
            }
            set
            {
                _quantumReferenceData = value;
            }
        }

        /// <summary>
        /// Decides power-supply status purely by substring, using case-sensitive ordinal Contains,
        /// without checking the table. A null refnum throws NullReferenceException.
        /// </summary>
        public static bool IsPowerSupply(string refnum)
        {
            // Example: "140 CPS 214 00" contains "CPS" and yields true. The second test matches
            // only text containing the literal "140 CRA 21X X0" with its X characters, not a
            // number with digits in those places.
            return (refnum.Contains("CPS") || refnum.Contains("140 CRA 21X X0"));
        }
        /// <summary>
        /// Picks a bar colour by testing fragments in a fixed order and returning on the first hit,
        /// so when a string contains fragments from two rules the earlier rule wins. Like
        /// IsPowerSupply, it uses case-sensitive Contains and throws on null.
        /// </summary>
        public static Brush GetBarBrushForDevice(string refnum)
        {

            // The brush comes from the shared resource dictionary and is cast to Brush. Example:
            // "140 ATI 030 00" contains "ATI", so it returns AVIBarColor before any later rule is
            // checked.
            if (refnum.Contains("ACI") || refnum.Contains("ATI") || refnum.Contains("AVI") || refnum.Contains("AII") || refnum.Contains("ARI"))
            {
                return (Brush)CommonResourceLoader.Dictionary["AVIBarColor"];
            }
            else if (refnum.Contains("ACO") || refnum.Contains("AVO") || refnum.Contains("AIO"))
            {
                return (Brush)CommonResourceLoader.Dictionary["ACOBarColor"];
            }
            else if (refnum.Contains("AMM"))
            {
                return (Brush)CommonResourceLoader.Dictionary["AMMBarColor"];
            }
            else if (refnum.Contains("GEN"))
            {
                return (Brush)CommonResourceLoader.Dictionary["GenBrush"];
            }
            else if (refnum.Contains("DAI"))
            {
                return (Brush)CommonResourceLoader.Dictionary["DAIBrush"];
            }
            else if (refnum.Contains("DAO"))
            {
                return (Brush)CommonResourceLoader.Dictionary["DAOBrush"];
            }
            else if (refnum.Contains("DAM"))
            {
                return (Brush)CommonResourceLoader.Dictionary["DAMBarColor"];
            }
            else if (refnum.Contains("DDI") || refnum.Contains("HLI") || refnum.Contains("DII") || refnum.Contains("DSI"))
            {
                return (Brush)CommonResourceLoader.Dictionary["DDIBrush"];
            }
            else if (refnum.Contains("DDO") || refnum.Contains("DVO") || refnum.Contains("DIO"))
            {
                return (Brush)CommonResourceLoader.Dictionary["DDOBrush"];
            }
            else if (refnum.Contains("DDM"))
            {
                return (Brush)CommonResourceLoader.Dictionary["DDMBrush"];
            }
            else if (refnum.Contains("RIM") || refnum.Contains("ROM") || refnum.Contains("SIM") || refnum.Contains("CRM"))
            {
                return (Brush)CommonResourceLoader.Dictionary["RIMBrush"];
            }
            else if (refnum.Contains("PDP"))
            {
                return (Brush)CommonResourceLoader.Dictionary["PDPBrush"];
            }
            else
            {
                return (Brush)CommonResourceLoader.Dictionary["CommonBarBrush"];
            }
                      
        }

        /// <summary>
        /// Returns the description for an exact, case-sensitive reference-number match, or "" when
        /// there is none. Because the result is "" rather than null, callers cannot tell an unknown
        /// number from an entry whose resource text is empty.
        /// </summary>
        public static string GetDescription(string refnum)
        {            
            // Scans categories in the dictionary's enumeration order and each list front to back,
            // so the cost grows with the total number of entries. If the same reference number
            // appeared in two categories, the first one enumerated would win.
            foreach (var modtype in QuantumRefData.Keys)
            { 
                // Where is lazy, so the filter stops as soon as the first match is yielded and
                // returned. Example: "140 NOE 771 01" scans all of Analog without a hit, then
                // matches in Communication and returns the text resolved for
                // ETHERNET_TCP/IP,_BASIC_WEB_SERVICE_MODULE.
                foreach(var data in QuantumRefData[modtype].Where(innerval => innerval.Key == refnum))
                {
                    return data.Value;
                }
            }
            // Reached for null, empty, differently cased or unlisted numbers; == on a null string
            // returns false rather than throwing, so a null refnum ends here with "".
            return "";
        }
    }
}

/*
 * Maps short CANopen device reference codes to display descriptions, grouped under seven category
 * names. The static constructor builds one shared dictionary from category name to a list of
 * code/description pairs. Most descriptions come from the localized resource dictionary, and the
 * third-party entries are written as literal text. GetDescription flattens every category into one
 * sequence, looks for the first pair whose code equals the argument, and returns its description,
 * or an empty string when nothing matches. After construction nothing in the class writes to the
 * dictionary, so every later call only reads it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Linq;
using PELNETEC.EvdaZa.Resources.CANOpen;

namespace PELNETEC.EvdaZa.UI.CANOpen.DeviceRef
{
    /// <summary>
    /// Holds no state apart from the shared lookup table, so callers use
    /// DeviceReference.GetDescription directly and never create an instance.
    /// </summary>
    public static class DeviceReference
    {
        // CAN Open Reference Data
        private static readonly Dictionary<string, List<KeyValuePair<string, string>>> CANOpenReferenceData = new Dictionary<string, List<KeyValuePair<string, string>>>();

        /// <summary>
        /// Runs once, before the first access to any member and after the field initializer has
        /// created the empty dictionary, so the Add calls below always have a dictionary to write
        /// into. Each description is fetched from LanguageSpecificResourceLoader.Dictionary by its
        /// full resource key and converted with ToString at this moment, so the text reflects the
        /// language loaded when the class is first touched. If any lookup or Add throws here, the
        /// type fails to initialize and every later call into the class throws
        /// TypeInitializationException.
        /// </summary>
        static DeviceReference()
        {
            // Create custom data structures
            List<KeyValuePair<string, string>> CDIO = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("FTB_1CN08E08CM0", LanguageSpecificResourceLoader.Dictionary["FTB_1CN08E08CM0:_FTB_1CN08E08CM0:_IP67,_Digital_24VDC_I/O,_8_Input_Points,_8_Input_Points_or_Output_Points_(Configurable),_1.6_A_(TEFT_B05M01E.eds)"].ToString()),
                new KeyValuePair<string, string>("FTB_1CN08E08SP0", LanguageSpecificResourceLoader.Dictionary["FTB_1CN08E08SP0:_FTB_1CN08E08SP0:_IP67,_Digital_24VDC_I/O,_8_Input_Points,_8_Output_Points,_1.6_A_(TEFT_B01P01E.eds)"].ToString()),
                new KeyValuePair<string, string>("FTB_1CN12E04SP0", LanguageSpecificResourceLoader.Dictionary["FTB_1CN12E04SP0:_FTB_1CN12E04SP0:_IP67,_Digital_24VDC_I/O,_12_Input_Points,_4_Output_Points,_1.6_A_(TEFT_B02P01E.eds)"].ToString()),
                new KeyValuePair<string, string>("FTB_1CN16CM0", LanguageSpecificResourceLoader.Dictionary["FTB_1CN16CMO:_FTB_1CN16CMO:_IP67,_Digital_24VDC_I/O,_16_Input_Points_or_Output_Points_(Configurable),_1.6_A_(TEFT_B04M01E.eds)"].ToString()),
                new KeyValuePair<string, string>("FTB_1CN16CP0", LanguageSpecificResourceLoader.Dictionary["FTB_1CN16CPO:_FTB_1CN16CPO:_IP67,_Digital_24VDC_I/O,_16_Input_Points_or_Output_Points_(Configurable),_1.6_A_(TEFT_B04P01E.eds)"].ToString()),
                new KeyValuePair<string, string>("FTB_1CN16EM0", LanguageSpecificResourceLoader.Dictionary["FTB_1CN16EMO:_FTB_1CN16EMO:_IP67,_Digital_24VDC_I/O,_16_Input_Points_(TEFT_B03M01E.eds)"].ToString()),
                new KeyValuePair<string, string>("FTB_1CN16EP0", LanguageSpecificResourceLoader.Dictionary["FTB_1CN16EPO:_FTB_1CN16EPO:__IP67,_Digital_24VDC_I/O,_16_Input_Points_(TEFT_B03P01E.eds)"].ToString()),
                new KeyValuePair<string, string>("FTM_1CN10", LanguageSpecificResourceLoader.Dictionary["FTB_1CN10:_FTB_1CN10:_IP67,_Modular_I/O_System_(FTM.eds)"].ToString()),
                new KeyValuePair<string, string>("OTB_1C0_DM9LP", LanguageSpecificResourceLoader.Dictionary["OTB_1CO_DM9LP:_OTB_1CO_DM9LP:_(TEOTB1C0L9MD_0100E.eds)"].ToString()),
                new KeyValuePair<string, string>("OTB_ISLAND", LanguageSpecificResourceLoader.Dictionary["OTB_ISLAND:_OTB_1C0_DM9LP_(OTB_ISLAND.eds)"].ToString()),
                new KeyValuePair<string, string>("STB_NCO_1010", LanguageSpecificResourceLoader.Dictionary["STB_NCO_1010:_EDS_for_the_STB_NCO_1010_CANOpen_Network_Interface_Module_(STBNCO1010_Mirano_V4.eds)"].ToString()),
                new KeyValuePair<string, string>("STB_NCO_2212", LanguageSpecificResourceLoader.Dictionary["STB_NCO_2212:_EDS_for_the_STB_NCO_2212_CANOpen_Network_Interface_Module_(STBNCO2212_Mirano_V4.eds)"].ToString()), 
             };
            // Categories are added with Dictionary.Add, which throws on a repeated name. Every
            // category name used here is distinct, and any new category must keep it that way or
            // type initialization fails.
            CANOpenRefData.Add("CDIO", CDIO);

            // Each list keeps its entries in the order written, and GetDescription scans them in
            // that order. If two entries in one category ever shared a code, the earlier one would
            // be returned.
            List<KeyValuePair<string, string>> CMD = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("ATV31_V1_1", LanguageSpecificResourceLoader.Dictionary["ATV31_V1_1:_Altivar_31_CanOpen_Slave_DSP402_(TEATV3111E.eds)"].ToString()),
                new KeyValuePair<string, string>("ATV31_V1_2", LanguageSpecificResourceLoader.Dictionary["ATV31_V1_2:_Altivar_31_CanOpen_Slave_DSP402_(TEATV3112E.eds)"].ToString()),
                new KeyValuePair<string, string>("ATV31_V1_7", LanguageSpecificResourceLoader.Dictionary["ATV31_V1_7:_Altivar_31_CanOpen_Slave_DSP402_(TEATV3117E.eds)"].ToString()),
                new KeyValuePair<string, string>("ATV31T_V1_3", LanguageSpecificResourceLoader.Dictionary["ATV31T_V1_3:_Altivar_31_CanOpen_Slave_DSP402_(TEATV31T13E.eds)"].ToString()),
                new KeyValuePair<string, string>("ATV32_MFB", LanguageSpecificResourceLoader.Dictionary["ATV32_MFB:_EDS_MFB_ATV32_(ATV32_MFB.eds)"].ToString()),
                new KeyValuePair<string, string>("ATV61_V1_1", LanguageSpecificResourceLoader.Dictionary["ATV61_V1_1:_ATV61_(TEATV6111E.eds)"].ToString()),
                new KeyValuePair<string, string>("ATV71_V1_1", LanguageSpecificResourceLoader.Dictionary["ATV71_V1_1:_ATV71_(TEATV7111E.eds)"].ToString()),
                new KeyValuePair<string, string>("Icla_IFA", LanguageSpecificResourceLoader.Dictionary["Icla_IFA:_Icla-IFA_CANOpen_(Icla-IFA.eds)"].ToString()),
                new KeyValuePair<string, string>("Icla_IFE", LanguageSpecificResourceLoader.Dictionary["Icla_IFE:_Icla-IFE_CANOpen_(Icla-IFE.eds)"].ToString()),
                new KeyValuePair<string, string>("Icla_IFS", LanguageSpecificResourceLoader.Dictionary["Icla_IFS:_Icla-IFS_CANOpen_(Icla-IFS.eds)"].ToString()),
                new KeyValuePair<string, string>("LXM05_MFB", LanguageSpecificResourceLoader.Dictionary["LXM05_MFB:_LXM05A_PLCOpen_(LXM05_MFB.EDS)"].ToString()),
                new KeyValuePair<string, string>("LXM05_V1_12", LanguageSpecificResourceLoader.Dictionary["LXM05_V1_12:_LXM05A_PLCOpen_(TELXM05A_0112E.EDS)"].ToString()),
                new KeyValuePair<string, string>("LXM15LP_V1_45", LanguageSpecificResourceLoader.Dictionary["LXM15LP_V1_45:_EDS_for_Lexium_15_LP_servodrive_(TELXM15LP_0142E.EDS)"].ToString()),
                new KeyValuePair<string, string>("LXM15MH_V6_64", LanguageSpecificResourceLoader.Dictionary["LXM15MH_V6_64:_EDS_for_Lexium_15_MPHP_servodrive_(TELXM15MH_0661E.EDS)"].ToString()),
                new KeyValuePair<string, string>("LXM32_MFB", LanguageSpecificResourceLoader.Dictionary["LXM32_MFB:_LXM32_MFB_(LXM05_MFB.EDS)"].ToString()),
                new KeyValuePair<string, string>("SD3_28", LanguageSpecificResourceLoader.Dictionary["SD328_CANOpen_(BLSD328_0100E.EDS)"].ToString()),
            };
            // The category name plays no part in matching. GetDescription("CMD") finds no pair
            // with that code and returns an empty string.
            CANOpenRefData.Add("CMD", CMD);

            // As in the other localized lists, the left string is the code callers pass to
            // GetDescription and the right one is the looked-up resource text. Only the left
            // string is ever compared, so it alone decides whether a caller's code resolves.
            List<KeyValuePair<string, string>> CMC = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("APP_1CCO0", LanguageSpecificResourceLoader.Dictionary["APP_1CCO0:_Tego_Power_CANOpen_(APP1CCO0.eds)"].ToString()),
                new KeyValuePair<string, string>("APP_1CCO2", LanguageSpecificResourceLoader.Dictionary["APP_1CCO2:_Tego_Power_CANOpen_(APP1CCO2.eds)"].ToString()),
                new KeyValuePair<string, string>("TeSysT_MMC_L", LanguageSpecificResourceLoader.Dictionary["TeSysT_MMC_L:_KARAM_in_Local_mode_(TeSysT_MMC_L_V1.20.eds)"].ToString()),
                new KeyValuePair<string, string>("TeSysT_MMC_L_EV40", LanguageSpecificResourceLoader.Dictionary["TeSysT_MMC_L_EV40:_KARAM_with_expansion_in_Local_mode_(TeSysT_MMC_L_EV40_V1.20.eds)"].ToString()),
                new KeyValuePair<string, string>("TeSysT_MMC_R", LanguageSpecificResourceLoader.Dictionary["TeSysT_MMC_R:_KARAM_in_Remote_mode_(TeSysT_MMC_R_V1.20.eds)"].ToString()),
                new KeyValuePair<string, string>("TeSysT_MMC_R_EV40", LanguageSpecificResourceLoader.Dictionary["TeSysT_MMC_R_EV40:_KARAM_with_expansion_in_Remote_mode_(TeSysT_MMC_R_EV40_V1.20.eds)"].ToString()),
                new KeyValuePair<string, string>("TeSysU_C_Ad", LanguageSpecificResourceLoader.Dictionary["TeSysU_C_Ad:_ULTIMA:_Advanced_Controller_in_Remode_mode_(T_TESYSU_C_AD_0102E.eds)_"].ToString()),  
                new KeyValuePair<string, string>("TeSysU_C_Mu_L", LanguageSpecificResourceLoader.Dictionary["TeSysU_C_Mu_L:_ULTIMA:_Multifunction_Controller_in_Local_mode_(T_TESYSU_C_MU_L_0102E.eds)"].ToString()),
                new KeyValuePair<string, string>("TeSysU_C_Mu_R", LanguageSpecificResourceLoader.Dictionary["TeSysU_C_Mu_R:_ULTIMA:_Multifunction_Controller_in_Remote_mode_(T_TESYSU_C_MU_R_0102E.eds)"].ToString()),
                new KeyValuePair<string, string>("TeSysU_Sc_Ad", LanguageSpecificResourceLoader.Dictionary["TeSysU_Sc_Ad:_ULTIMA:_Advanced_Starter_Controller_in_Remote_mode_(T_TESYSU_SC_AD_0102E.eds)_"].ToString()),
                new KeyValuePair<string, string>("TeSysU_Sc_Mu_L", LanguageSpecificResourceLoader.Dictionary["TeSysU_Sc_Mu_L:_ULTIMA:_Multifunction_Starter_Controller_in_Local_mode_(T_TESYSU_SC_MU_L_0102E.eds)"].ToString()),
                new KeyValuePair<string, string>("TeSysU_Sc_Mu_R", LanguageSpecificResourceLoader.Dictionary["TeSysU_Sc_Mu_L:_ULTIMA:_Multifunction_Starter_Controller_in_Remote_mode_(T_TESYSU_SC_MU_R_0102E.eds)"].ToString()),
                new KeyValuePair<string, string>("TeSysU_Sc_St", LanguageSpecificResourceLoader.Dictionary["TeSysU_Sc_St:_ULTIMA:_Standard_Starter_-_Controller_in_Remote_mode_(TE_TESYSU_SC_ST_0102E.eds)"].ToString())
             };
            // Adding a category here is enough to make its codes searchable. GetDescription
            // enumerates whatever keys the dictionary holds rather than a fixed set of names.
            CANOpenRefData.Add("CMC", CMC);

            // Not Localized because Third Party product
            List<KeyValuePair<string, string>> COther = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("Balluff_NoPDO_Mapped", ": Balluff Micropulse BTL5 (btl5.eds)"),
                new KeyValuePair<string, string>("Digivex_Motion_PBU", ": CANopen EDS for Digivex Motion (dsmV2.eds)"),
                new KeyValuePair<string, string>("eNod3_digital_Transmitte", ": EDS-File for SCAIME eNod3 digital Transmitter (eNod3_EDS_165718-H.eds)"),
                new KeyValuePair<string, string>("SSD_Drives_890_v3_x", ": EDS for 890 v3.x (ssd890v3.eds)")
            };
            // These descriptions are returned exactly as written, including the leading colon and
            // space, because nothing trims or reformats the value on the way out.
            CANOpenRefData.Add("COther", COther);

            // Each of the two codes maps to its own resource entry, and both become searchable
            // once the list is added below.
            List<KeyValuePair<string, string>> CSafety = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("XPSMC16ZC", LanguageSpecificResourceLoader.Dictionary["XPSMC16ZC:_Preventa_XPS_MC-16_(TEXPSMC1632ZC_0105E.eds)"].ToString()),
                new KeyValuePair<string, string>("XPSMC32ZC", LanguageSpecificResourceLoader.Dictionary["XPSMC32ZC:_Preventa_XPS_MC-32_(TEXPSMC1632ZC_0105E.eds)"].ToString())
            };
            // Same registration pattern as the categories above: the name must stay unique among
            // the seven keys.
            CANOpenRefData.Add("CSafety", CSafety);

            // A category with a single entry works like any other. GetDescription treats a
            // one-item list no differently from a long one.
            List<KeyValuePair<string, string>> CSensor = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("Osicoder", LanguageSpecificResourceLoader.Dictionary["Osicoder:_Osicoder_-_absolute_rotary_multi-turn_encoders_based_on_profile_DS406_class_C2_(TEXCC35CB_0100E.eds)"].ToString())
            };
            // Registered under its own name, so it follows the same uniqueness rule as the other
            // Add calls.
            CANOpenRefData.Add("CSensor", CSensor);

            // The third entry's resource key has no trailing file name in parentheses, unlike its
            // neighbours. Any string works as long as the resource dictionary holds that exact key
            // when this constructor runs.
            List<KeyValuePair<string, string>> CTPD = new List<KeyValuePair<string, string>>()
            {
                new KeyValuePair<string, string>("CPV_CO2", LanguageSpecificResourceLoader.Dictionary["CPV_CO2:_FESTO_Valve_terminal_CPV_CO2_(CPV-CO25.EDS)"].ToString()),
                new KeyValuePair<string, string>("CPX_FB14", LanguageSpecificResourceLoader.Dictionary["CPX_FB14:_EDS_for_FESTO_Valve_terminal_CPX_CO_(CPX-CO.EDS)"].ToString()),
                new KeyValuePair<string, string>("P2M2HBVC11600", LanguageSpecificResourceLoader.Dictionary["P2M2HBVC11600:_Parket_Moduflex_P2M2HBVC11600"].ToString())
            };
            // This is the last category added. After this the table is complete, and no other
            // member changes it.
            CANOpenRefData.Add("CTPD", CTPD);
        }

        // Retrieve the Key / value pairing of the reference data
        private static Dictionary<string, List<KeyValuePair<string, string>>> CANOpenRefData
        {
            // The getter returns the same dictionary instance on every call. The constructor's Add
            // calls and GetDescription's reads therefore all act on the one static table.
            get
            {
                // Trace of GetDescription called with "XPSMC32ZC": the query yields the pairs of
                // each category in turn. The filter compares codes with case-sensitive ordinal
                // string equality, and the foreach returns on the first match. Because the query
                // is lazy, enumeration stops there, and the result is the text loaded for that
                // code from CSafety. A lowercase "xpsmc32zc", a category name, or null matches no
                // stored code, so the loop never runs and an empty string comes back.
                return CANOpenReferenceData;
            }
        }

        // Get reference values
        public static string GetDescription(string refnum){
            // Find and return the key to the values, and match in the reference array
            var desc = from r in CANOpenRefData.Keys
                       from innerval in CANOpenRefData[r]
                       select new { key = r, innerval };
            // ignore the key and focus on the reference value provided
            var matchedVal = desc.Where(e => e.innerval.Key == refnum);

            // return the first value pair since it will naturally be the only one found
            foreach (var val in matchedVal.Select(e => e.innerval))
              return val.Value;

            // If we are missing something return an empty string
            return "";
        }
    }
}

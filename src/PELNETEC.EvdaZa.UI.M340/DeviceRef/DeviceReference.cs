/*
 * Builds, once per process, a static catalogue that groups device reference numbers under category
 * names and pairs each reference with a display description, most of them read from a language
 * resource dictionary. GetDescription searches every category for an exact reference match.
 * IsPowerSupply and IsCPU classify a reference by plain substring tests and do not consult the
 * catalogue. IsStatusPageValid reads presence and configuration values by position from a list of
 * key/value pairs. When a module is missing or differs from its configuration, it replaces the
 * current status page with a popup and returns false. The catalogue is filled only inside the
 * static constructor, and no shown member adds to it afterwards, so its contents are fixed after
 * the first access to the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.Resources.M340;
using PELNETEC.EvdaZa.DataAbstraction;
using ModuleUnit = PELNETEC.EvdaZa.UI.M340.Module.ModuleUnit;
using StatusPageCreator = PELNETEC.EvdaZa.UI.Common.Status.StatusPageCreator;
namespace PELNETEC.EvdaZa.UI.M340.DeviceRef
{
    /// <summary>
    /// Stateless apart from the catalogue; every member is static, so all callers share the one
    /// catalogue built by the static constructor.
    /// </summary>
    public static class DeviceReference
    {
        /// <summary>
        /// Category name to an ordered list of (reference number, description) pairs. Keys are the
        /// literal group names added in the static constructor, and pair keys are the reference
        /// strings that GetDescription compares exactly.
        /// </summary>
        private static readonly Dictionary<String, List<KeyValuePair<string, string>>> M340ReferenceData = new Dictionary<string, List<KeyValuePair<string, string>>>();

        /// <summary>
        /// Runs once, before the first use of any member, and performs every resource lookup at
        /// that moment. Descriptions therefore keep whatever text the resource dictionary held at
        /// that time, for the life of the process. Any exception thrown by a lookup or a cast here
        /// escapes a static constructor, and the runtime then surfaces it as a
        /// TypeInitializationException that leaves the whole class unusable. The field initializer
        /// has already run when this body starts, so the M340RefData property used below already
        /// returns a ready dictionary.
        /// </summary>
        static DeviceReference()
        {
            #region Analog
            // Each entry pairs a reference number with the string found under the quoted resource
            // key. The explicit (string) cast means a resource value of another type fails here,
            // inside type initialization.
            List<KeyValuePair<String, String>> Analog = new List<KeyValuePair<string, string>>(){  
                                     new KeyValuePair<string, string>
                                     ("BMX AMI 0410", ((string)LanguageSpecificResourceLoader.Dictionary["Ana_4_U/I_In_Isolated_High_Speed"])),
                                     new KeyValuePair<string, string>
                                     ("BMX AMI 0800",( (string)LanguageSpecificResourceLoader.Dictionary["Ana_8_U/I_In_non_Isolated_High_Spee"])),
                                     new KeyValuePair<string, string>
                                     ("BMX AMI 0810",(string)LanguageSpecificResourceLoader.Dictionary["Ana_8_U/I_In_Isolated_High_Speed"]),
                                     new KeyValuePair<string, string>
                                     ("BMX AMM 0600",( (string)LanguageSpecificResourceLoader.Dictionary["Ana_4_I_U/I_2_O_U/I"])),
                                     new KeyValuePair<string, string>
                                     ("BMX AMO 0210",( (string)LanguageSpecificResourceLoader.Dictionary["Ana_2_U/I_Out_Isolated"])),
                                     new KeyValuePair<string, string>
                                     ("BMX AMO 0410",( (string)LanguageSpecificResourceLoader.Dictionary["Ana_4_U/I_Out_Isolated"])),
                                     new KeyValuePair<string, string>
                                     ("BMX AMO 0802",( (string)LanguageSpecificResourceLoader.Dictionary["Ana_8_Out_Current_Not_Isolated"])),
                                     new KeyValuePair<string, string>
                                     ("BMX ART 0414",( (string)LanguageSpecificResourceLoader.Dictionary["Ana_4_TC/RTD_Isolated_In"])),
                                     new KeyValuePair<string, string>
                                     ("BMX ART 0814",( (string)LanguageSpecificResourceLoader.Dictionary["Ana_8_TC/RTD_Isolated_In"]))};
            // Dictionary.Add throws on a duplicate key, so every category name added in this
            // constructor must be distinct or type initialization fails.
            M340RefData.Add("Analog", Analog);
            #endregion Analog

            #region Communication
            // Holds both references that IsCPU also reports as CPU, even though they are stored
            // under "Communication" and not "CPU".
            List<KeyValuePair<String, String>> Communication = new List<KeyValuePair<string, string>>(){  
                             new KeyValuePair<string, string>
                             ("BMX CRA 3210",( (string)LanguageSpecificResourceLoader.Dictionary["Etherner_Remote_IO_Head_For_M340_Platform,_3_RJ45_Ethernet_Ports,_standard_M340_operating_range"])),
                             new KeyValuePair<string, string>
                             ("BMX PRA 0100", ((string)LanguageSpecificResourceLoader.Dictionary["Peripheral_Remote_IO_Adapter"]))};

            // The category name is only a grouping label. GetDescription ignores it and matches on
            // the reference alone.
            M340RefData.Add("Communication", Communication);
            #endregion Communication

            #region Counting
            // Two entries; each description comes from its own resource key.
            List<KeyValuePair<String, String>> Counting = new List<KeyValuePair<string, string>>(){
                             new KeyValuePair<string, string>
                             ("BMX EHC 0200",((string)LanguageSpecificResourceLoader.Dictionary["High_Speed_Counter_2_Ch"])),
                             new KeyValuePair<string, string>
                             ("BMX EHC 0800",((string)LanguageSpecificResourceLoader.Dictionary["High_Speed_Counter_4_Ch"]))};
            M340RefData.Add("Counting", Counting);
            #endregion Counting

            #region Discrete
            // Largest group. References here vary in length and format, which does not matter
            // because GetDescription matches the whole string exactly.
            List<KeyValuePair<String, String>> Discrete = new List<KeyValuePair<string, string>>(){
                             new KeyValuePair<string, string>
                             ("BMX DAI 0805", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_8I_220_Vac"])),
                             new KeyValuePair<string, string>
                             ("BMX DAI 1602", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_16I_24_Vac_/_24_Vdc_Source"])),
                             new KeyValuePair<string, string>
                             ("BMX DAI 1603", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_16I_48_Vac"])),
                             new KeyValuePair<string, string>
                             ("BMX DAI 1604",((string)LanguageSpecificResourceLoader.Dictionary["Dig_16I_100_to_120_Vac"])),
                             new KeyValuePair<string, string>
                             ("BMX DAO 1605", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_16_O_Triacs"])),
                             new KeyValuePair<string, string>
                             ("BMX DDI 1602",((string)LanguageSpecificResourceLoader.Dictionary["Dig_16_I_24_Vdc_Sink"])),
                             new KeyValuePair<string, string>
                             ("BMX DDI 1603", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_16_I_48_Vdc_Sink"])),
                             new KeyValuePair<string, string>
                             ("BMX DDI 1604", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_16_I_125_Vdc_Sink"])),
                             new KeyValuePair<string, string>
                             ("BMX DDI 3202K", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_32_I_24_Vdc_Sink"])),
                             new KeyValuePair<string, string>
                             ("BMX DDI 6402K", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_64_I_24_Vdc_Sink"])),
                             new KeyValuePair<string, string>
                             ("BMX DDM 16022", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_8_I_24_Vdc_8Q_Source_Tr"])),
                             new KeyValuePair<string, string>
                             ("BMX DDM 16025",((string)LanguageSpecificResourceLoader.Dictionary["Dig_8_I_24_Vdc_8Q_Relays"])),
                             new KeyValuePair<string, string>
                             ("BMX DDM 3202K", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_16_I_24_Vdc_16Q_Source_Tr"])),
                             new KeyValuePair<string, string>
                             ("BMX DDO 1602", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_16Q_Trans_Source_0.5A"])),
                             new KeyValuePair<string, string>
                             ("BMX DDO 1612",( (string)LanguageSpecificResourceLoader.Dictionary["Dig_16Q_Trans_Sink"])),
                             new KeyValuePair<string, string>
                             ("BMX DDO 3202K", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_32Q_Trans_Source_0.1A"])),
                             new KeyValuePair<string, string>
                             ("BMX DDO 6402K", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_64Q_Trans_Source_0.1A"])),
                             new KeyValuePair<string, string>
                             ("BMX DRA 0804",( (string)LanguageSpecificResourceLoader.Dictionary["Dig_8Q_125_Vdc"])),
                             new KeyValuePair<string, string>
                             ("BMX DRA 0805", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_8Q_Isolated_Relays"])),
                             new KeyValuePair<string, string>
                             ("BMX DRA 1605", ((string)LanguageSpecificResourceLoader.Dictionary["Dig_16Q_Relays"]))};
            M340RefData.Add("Discrete", Discrete);
            #endregion Discrete

            #region Supply
            // References in this group are the only ones in the whole catalogue that contain
            // "CPS", so IsPowerSupply's substring test picks out exactly this group among the
            // catalogued references.
            List<KeyValuePair<String, String>> Supply = new List<KeyValuePair<string, string>>(){
                             new KeyValuePair<string, string>
                             ("BMX CPS 2000", ((string)LanguageSpecificResourceLoader.Dictionary["STANDARD_AC_POWER_SUPPLY"])),
                             new KeyValuePair<string, string>
                             ("BMX CPS 2010", ((string)LanguageSpecificResourceLoader.Dictionary["STANDARD_ISOL_DC_POWER_SUPPLY"])),
                             new KeyValuePair<string, string>
                             ("BMX CPS 3020", ((string)LanguageSpecificResourceLoader.Dictionary["HIGH_POWER_ISOL_24_TO_48_VDC_POWER_SUPPLY"])),
                             new KeyValuePair<string, string>
                             ("BMX CPS 3500",( (string)LanguageSpecificResourceLoader.Dictionary["HIGH_POWER_AC_POWER_SUPPLY"])),
                             new KeyValuePair<string, string>
                             ("BMX CPS 3540", ((string)LanguageSpecificResourceLoader.Dictionary["HIGH_POWER_DC_POWER_SUPPLY"]))};
            M340RefData.Add("Supply", Supply);
            #endregion Supply

            #region CPU
            // Some references here differ only by a trailing digit. GetDescription uses exact
            // equality, so each resolves to its own description, and a prefix of a longer
            // reference does not match it.
            List<KeyValuePair<String, String>> CPU = new List<KeyValuePair<string, string>>(){
                             new KeyValuePair<string, string>
                             ("BMX P34 1000",((string)LanguageSpecificResourceLoader.Dictionary["CPU_340-10_Modbus"])),
                             new KeyValuePair<string, string>
                             ("BMX P34 2000",((string)LanguageSpecificResourceLoader.Dictionary["CPU_340-20_Modbus"])),
                             new KeyValuePair<string, string>
                             ("BMX P34 2010", ((string)LanguageSpecificResourceLoader.Dictionary["CPU_340-20_Modbus_CANopen"])),
                             new KeyValuePair<string, string>
                             ("BMX P34 20102",( (string)LanguageSpecificResourceLoader.Dictionary["CPU_340-20_Modbus_CANopen2"])),
                             new KeyValuePair<string, string>
                             ("BMX P34 2020", ((string)LanguageSpecificResourceLoader.Dictionary["CPU_340-20_Modbus_Ethernet"])),
                             new KeyValuePair<string, string>
                             ("BMX P34 2030", ((string)LanguageSpecificResourceLoader.Dictionary["CPU_340-20_Ethernet_CANopen"])),
                             new KeyValuePair<string, string>
                             ("BMX P34 20302", ((string)LanguageSpecificResourceLoader.Dictionary["CPU_340-20_Ethernet_CANopen2"]))};
            M340RefData.Add("CPU", CPU);
            #endregion CPU

            #region CDIO
            // Reference keys here use underscores rather than spaces. A caller must pass the exact
            // form stored here for GetDescription to find an entry.
            List<KeyValuePair<String, String>> CDIO = new List<KeyValuePair<string, string>>(){
                             new KeyValuePair<string, string>
                             ("FTB_1CN08E08CM0", ((string)LanguageSpecificResourceLoader.Dictionary["FTB_1CN08E08CM0:_FTB_1CN08E08CM0:_IP67,_Digital_24VDC_I/O,_8_Input_Points,_8_Input_Points_or_Output_Points_(Configurable),_1.6_A_(TEFT_B05M01E.eds)"])),
                             new KeyValuePair<string, string>
                             ("FTB_1CN08E08SP0", ((string)LanguageSpecificResourceLoader.Dictionary["FTB_1CN08E08SP0:_FTB_1CN08E08SP0:_IP67,_Digital_24VDC_I/O,_8_Input_Points,_8_Output_Points,_1.6_A_(TEFT_B01P01E.eds)"])),
                             new KeyValuePair<string, string>
                             ("FTB_1CN12E04SP0",( (string)LanguageSpecificResourceLoader.Dictionary["FTB_1CN12E04SP0:_FTB_1CN12E04SP0:_IP67,_Digital_24VDC_I/O,_12_Input_Points,_4_Output_Points,_1.6_A_(TEFT_B02P01E.eds)"])),
                             new KeyValuePair<string, string>
                             ("FTB_1CN16CM0",( (string)LanguageSpecificResourceLoader.Dictionary["FTB_1CN16CMO:_FTB_1CN16CMO:_IP67,_Digital_24VDC_I/O,_16_Input_Points_or_Output_Points_(Configurable),_1.6_A_(TEFT_B04M01E.eds)"])),
                             new KeyValuePair<string, string>
                             ("FTB_1CN16CP0",( (string)LanguageSpecificResourceLoader.Dictionary["FTB_1CN16CPO:_FTB_1CN16CPO:_IP67,_Digital_24VDC_I/O,_16_Input_Points_or_Output_Points_(Configurable),_1.6_A_(TEFT_B04P01E.eds)"])),
                             new KeyValuePair<string, string>
                             ("FTB_1CN16EM0", ((string)LanguageSpecificResourceLoader.Dictionary["FTB_1CN16EMO:_FTB_1CN16EMO:_IP67,_Digital_24VDC_I/O,_16_Input_Points_(TEFT_B03M01E.eds)"])),
                             new KeyValuePair<string, string>
                             ("FTB_1CN16EP0", ((string)LanguageSpecificResourceLoader.Dictionary["FTB_1CN16EPO:_FTB_1CN16EPO:__IP67,_Digital_24VDC_I/O,_16_Input_Points_(TEFT_B03P01E.eds)"])),
                             new KeyValuePair<string, string>
                             ("FTM_1CN10", ((string)LanguageSpecificResourceLoader.Dictionary["FTB_1CN10:_FTB_1CN10:_IP67,_Modular_I/O_System_(FTM.eds)"])),
                             new KeyValuePair<string, string>
                             ("OTB_1C0_DM9LP", ((string)LanguageSpecificResourceLoader.Dictionary["OTB_1CO_DM9LP:_OTB_1CO_DM9LP:_(TEOTB1C0L9MD_0100E.eds)"])),
                             new KeyValuePair<string, string>
                             ("OTB_ISLAND", ((string)LanguageSpecificResourceLoader.Dictionary["OTB_ISLAND:_OTB_1C0_DM9LP_(OTB_ISLAND.eds)"])),
                             new KeyValuePair<string, string>
                             ("STB_NCO_1010", ((string)LanguageSpecificResourceLoader.Dictionary["STB_NCO_1010:_EDS_for_the_STB_NCO_1010_CANOpen_Network_Interface_Module_(STBNCO1010_Mirano_V4.eds)"])),
                             new KeyValuePair<string, string>
                             ("STB_NCO_2212",( (string)LanguageSpecificResourceLoader.Dictionary["STB_NCO_2212:_EDS_for_the_STB_NCO_2212_CANOpen_Network_Interface_Module_(STBNCO2212_Mirano_V4.eds)"]))};
            M340RefData.Add("CDIO", CDIO);
            #endregion CDIO

            #region CMD
            // Same (reference, resource lookup) pattern as the other groups; the resource keys
            // embed the reference as a prefix of the descriptive text.
            List<KeyValuePair<String, String>> CMD = new List<KeyValuePair<string, string>>(){
                         new KeyValuePair<string, string>
                         ("ATV31_V1_1",( (string)LanguageSpecificResourceLoader.Dictionary["ATV31_V1_1:_Altivar_31_CanOpen_Slave_DSP402_(TEATV3111E.eds)"])),
                         new KeyValuePair<string, string>
                         ("ATV31_V1_2",(string)LanguageSpecificResourceLoader.Dictionary["ATV31_V1_2:_Altivar_31_CanOpen_Slave_DSP402_(TEATV3112E.eds)"]),
                         new KeyValuePair<string, string>
                         ("ATV31_V1_7", ((string)LanguageSpecificResourceLoader.Dictionary["ATV31_V1_7:_Altivar_31_CanOpen_Slave_DSP402_(TEATV3117E.eds)"])),
                         new KeyValuePair<string, string>
                         ("ATV31T_V1_3",( (string)LanguageSpecificResourceLoader.Dictionary["ATV31T_V1_3:_Altivar_31_CanOpen_Slave_DSP402_(TEATV31T13E.eds)"])),
                         new KeyValuePair<string, string>
                         ("ATV32_MFB", ((string)LanguageSpecificResourceLoader.Dictionary["ATV32_MFB:_EDS_MFB_ATV32_(ATV32_MFB.eds)"])),
                         new KeyValuePair<string, string>
                         ("ATV61_V1_1", ((string)LanguageSpecificResourceLoader.Dictionary["ATV61_V1_1:_ATV61_(TEATV6111E.eds)"])),
                         new KeyValuePair<string, string>
                         ("ATV71_V1_1", ((string)LanguageSpecificResourceLoader.Dictionary["ATV71_V1_1:_ATV71_(TEATV7111E.eds)"])),
                         new KeyValuePair<string, string>
                         ("Icla_IFA", ((string)LanguageSpecificResourceLoader.Dictionary["Icla_IFA:_Icla-IFA_CANOpen_(Icla-IFA.eds)"])),
                         new KeyValuePair<string, string>
                         ("Icla_IFE", ((string)LanguageSpecificResourceLoader.Dictionary["Icla_IFE:_Icla-IFE_CANOpen_(Icla-IFE.eds)"])),
                         new KeyValuePair<string, string>
                         ("Icla_IFS", ((string)LanguageSpecificResourceLoader.Dictionary["Icla_IFS:_Icla-IFS_CANOpen_(Icla-IFS.eds)"])),
                         new KeyValuePair<string, string>
                         ("LXM05_MFB", ((string)LanguageSpecificResourceLoader.Dictionary["LXM05_MFB:_LXM05A_PLCOpen_(LXM05_MFB.EDS)"])),
                         new KeyValuePair<string, string>
                         ("LXM05_V1_12",( (string)LanguageSpecificResourceLoader.Dictionary["LXM05_V1_12:_LXM05A_PLCOpen_(TELXM05A_0112E.EDS)"])),
                         new KeyValuePair<string, string>
                         ("LXM15LP_V1_45",( (string)LanguageSpecificResourceLoader.Dictionary["LXM15LP_V1_45:_EDS_for_Lexium_15_LP_servodrive_(TELXM15LP_0142E.EDS)"])),
                         new KeyValuePair<string, string>
                         ("LXM15MH_V6_64",( (string)LanguageSpecificResourceLoader.Dictionary["LXM15MH_V6_64:_EDS_for_Lexium_15_MPHP_servodrive_(TELXM15MH_0661E.EDS)"])),
                         new KeyValuePair<string, string>
                         ("LXM32_MFB",( (string)LanguageSpecificResourceLoader.Dictionary["LXM32_MFB:_LXM32_MFB_(LXM05_MFB.EDS)"])),
                         new KeyValuePair<string, string>
                         ("SD3_28", ((string)LanguageSpecificResourceLoader.Dictionary["SD328_CANOpen_(BLSD328_0100E.EDS)"]))};
            M340RefData.Add("CMD", CMD);
            #endregion CMD

            #region CMC
            // Each entry resolves its description through its own resource key, so this group's
            // text also depends on the language loaded when the constructor ran.
            List<KeyValuePair<String, String>> CMC = new List<KeyValuePair<string, string>>(){
                         new KeyValuePair<string, string>
                         ("APP_1CCO0", ((string)LanguageSpecificResourceLoader.Dictionary["APP_1CCO0:_Tego_Power_CANOpen_(APP1CCO0.eds)"])),
                         new KeyValuePair<string, string>
                         ("APP_1CCO2", ((string)LanguageSpecificResourceLoader.Dictionary["APP_1CCO2:_Tego_Power_CANOpen_(APP1CCO2.eds)"])),
                         new KeyValuePair<string, string>
                         ("TeSysT_MMC_L", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysT_MMC_L:_KARAM_in_Local_mode_(TeSysT_MMC_L_V1.20.eds)"])),
                         new KeyValuePair<string, string>
                         ("TeSysT_MMC_L_EV40", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysT_MMC_L_EV40:_KARAM_with_expansion_in_Local_mode_(TeSysT_MMC_L_EV40_V1.20.eds)"])),
                         new KeyValuePair<string, string>
                         ("TeSysT_MMC_R", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysT_MMC_R:_KARAM_in_Remote_mode_(TeSysT_MMC_R_V1.20.eds)"])),
                         new KeyValuePair<string, string>
                         ("TeSysT_MMC_R_EV40", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysT_MMC_R_EV40:_KARAM_with_expansion_in_Remote_mode_(TeSysT_MMC_R_EV40_V1.20.eds)"])),
                         new KeyValuePair<string, string>
                         ("TeSysU_C_Ad", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysU_C_Ad:_ULTIMA:_Advanced_Controller_in_Remode_mode_(T_TESYSU_C_AD_0102E.eds)_"])),
                         new KeyValuePair<string, string>
                         ("TeSysU_C_Mu_L", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysU_C_Mu_L:_ULTIMA:_Multifunction_Controller_in_Local_mode_(T_TESYSU_C_MU_L_0102E.eds)"])),
                         new KeyValuePair<string, string>
                         ("TeSysU_C_Mu_R", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysU_C_Mu_R:_ULTIMA:_Multifunction_Controller_in_Remote_mode_(T_TESYSU_C_MU_R_0102E.eds)"])),
                         new KeyValuePair<string, string>
                         ("TeSysU_Sc_Ad", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysU_Sc_Ad:_ULTIMA:_Advanced_Starter_Controller_in_Remote_mode_(T_TESYSU_SC_AD_0102E.eds)_"])),
                         new KeyValuePair<string, string>
                         ("TeSysU_Sc_Mu_L", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysU_Sc_Mu_L:_ULTIMA:_Multifunction_Starter_Controller_in_Local_mode_(T_TESYSU_SC_MU_L_0102E.eds)"])),
                         new KeyValuePair<string, string>
                         ("TeSysU_Sc_Mu_R", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysU_Sc_Mu_L:_ULTIMA:_Multifunction_Starter_Controller_in_Remote_mode_(T_TESYSU_SC_MU_R_0102E.eds)"])),
                         new KeyValuePair<string, string>
                         ("TeSysU_Sc_St", ((string)LanguageSpecificResourceLoader.Dictionary["TeSysU_Sc_St:_ULTIMA:_Standard_Starter_-_Controller_in_Remote_mode_(TE_TESYSU_SC_ST_0102E.eds)"]))};
            M340RefData.Add("CMC", CMC);
            #endregion CMC

            #region COther
            // Unlike every other group, these descriptions are literal strings and not resource
            // lookups, so they stay the same whatever language is loaded and cannot fail during
            // type initialization.
            List<KeyValuePair<String, String>> COther = new List<KeyValuePair<string, string>>(){
                             new KeyValuePair<string, string>
                             ("Balluff_NoPDO_Mapped", ": Balluff Micropulse BTL5 (btl5.eds)"),
                             new KeyValuePair<string, string>
                             ("Digivex_Motion_PBU", ": CANopen EDS for Digivex Motion (dsmV2.eds)"),
                             new KeyValuePair<string, string>
                             ("eNod3_digital_Transmitte", ": EDS-File for SCAIME eNod3 digital Transmitter (eNod3_EDS_165718-H.eds)"),
                             new KeyValuePair<string, string>
                             ("SSD_Drives_890_v3_x", ": EDS for 890 v3.x (ssd890v3.eds)")};
            // Added like the other groups, so the name "COther" must not collide with any other
            // category key.
            M340RefData.Add("COther",COther);
            #endregion COther

            #region CSafety
            // Two entries, both looked up in the resource dictionary.
            List<KeyValuePair<String, String>> CSafety = new List<KeyValuePair<string, string>>(){
                             new KeyValuePair<string, string>
                             ("XPSMC16ZC",( (string)LanguageSpecificResourceLoader.Dictionary["XPSMC16ZC:_Preventa_XPS_MC-16_(TEXPSMC1632ZC_0105E.eds)"])),
                             new KeyValuePair<string, string>
                             ("XPSMC32ZC",( (string)LanguageSpecificResourceLoader.Dictionary["XPSMC32ZC:_Preventa_XPS_MC-32_(TEXPSMC1632ZC_0105E.eds)"]))};
            M340RefData.Add("CSafety", CSafety);
            #endregion CSafety

            #region CSensor
            // Single-entry group; a one-element list is stored the same way as the larger groups.
            List<KeyValuePair<String, String>> CSensor = new List<KeyValuePair<string, string>>(){
                             new KeyValuePair<string, string>
                             ("Osicoder",( (string)LanguageSpecificResourceLoader.Dictionary["Osicoder:_Osicoder_-_absolute_rotary_multi-turn_encoders_based_on_profile_DS406_class_C2_(TEXCC35CB_0100E.eds)"]))};
            M340RefData.Add("CSensor", CSensor);
            #endregion CSensor

            #region CTPD
            // Last group added; after this call the catalogue holds every category the class will
            // ever contain.
            List<KeyValuePair<String, String>> CTPD = new List<KeyValuePair<string, string>>(){
                             new KeyValuePair<string, string>
                             ("CPV_CO2", ((string)LanguageSpecificResourceLoader.Dictionary["CPV_CO2:_FESTO_Valve_terminal_CPV_CO2_(CPV-CO25.EDS)"])),
                             new KeyValuePair<string, string>
                             ("CPX_FB14",( (string)LanguageSpecificResourceLoader.Dictionary["CPX_FB14:_EDS_for_FESTO_Valve_terminal_CPX_CO_(CPX-CO.EDS)"])),
                             new KeyValuePair<string, string>
                             ("P2M2HBVC11600",( (string)LanguageSpecificResourceLoader.Dictionary["P2M2HBVC11600:_Parket_Moduflex_P2M2HBVC11600"]))};
            // Ends the only code that writes to the dictionary. The field is private and no shown
            // member calls Add elsewhere.
            M340RefData.Add("CTPD", CTPD);
            #endregion CTPD
        }

        /// <summary>
        /// Returns the same dictionary instance as the field, so reads through this property and
        /// the writes made in the static constructor act on one object.
        /// </summary>
        private static Dictionary<String, List<KeyValuePair<String, String>>> M340RefData
        {
            get { return DeviceReference.M340ReferenceData; }  
        }

        /// <summary>
        /// Method to fetch the reference device type from refnum
        /// </summary>
        public static String GetDescription(String refnum)
        {
            // Flattens every category's list into (category, pair) items, keeps those whose
            // reference equals refnum with case-sensitive ordinal string equality, and projects
            // back to the pair. The category name carried in the anonymous object is never used.
            // The query is lazy: nothing is searched until the loop below enumerates it. A null
            // refnum compares unequal to every stored reference and so yields no items.
            var result = M340RefData.Keys.SelectMany(key => 
                          M340RefData[key].Select(innerval => 
                          new { key, innerval})).Where(e => e.innerval.Key == refnum).Select(e => e.innerval);

            // Returns on the first match, so enumeration stops as soon as one pair is found. If a
            // reference appeared in more than one list, only the first one reached in the
            // enumeration order of the dictionary and its lists would be returned.
            foreach (var item in result)
            {
                return item.Value;
            }

            // No category holds the reference. An empty string is returned and not null, so
            // callers can display the result directly but cannot tell "not found" apart from a
            // stored empty description.
            return "";
        }

        /// <summary>
        /// Decides by substring test alone, without consulting the catalogue, so a reference need
        /// not be catalogued to count as a power supply.
        /// </summary>
        public static bool IsPowerSupply(String refnum)
        {
            // Case-sensitive ordinal search anywhere in the string: "X CPS Y" gives true, "x cps
            // y" gives false. A null refnum throws NullReferenceException.
            return refnum.Contains("CPS");
        }

        /// <summary>
        /// CPU - Communication "BMX ..."
        /// </summary>
        public static bool IsCPU(String deviceReference)
        {
            // True if any of the three substrings occurs anywhere, case-sensitively. For example,
            // "BMX PRA abc" gives true even though the catalogue stores that prefix under
            // "Communication", and "BMX P34" with a different letter case gives false. A null
            // argument throws NullReferenceException.
            return deviceReference.Contains("BMX P34") || deviceReference.Contains("BMX PRA") || deviceReference.Contains("BMX CRA");
        }

        /// <summary>
        /// Returns true only when the module is present and both configured/detected comparisons
        /// match. Otherwise it shows a popup status page and returns false. The list in
        /// result.Value is read purely by position, and result.Key is ignored. Index 1 is always
        /// read, and indexes 2, 3, 5 and 6 are read only when the module is reported present, so
        /// such a list needs at least seven entries. A shorter list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static bool IsStatusPageValid(KeyValuePair<object, List<KeyValuePair<String, String>>> result, ILayoutElement elementData, String rackNumber)
        {
            // Position 1 must hold the presence flag; the pair's key text is not checked.
            var module_presence_status = result.Value[1];
            // Boolean.Parse accepts "True" or "False" in any letter case, with surrounding
            // whitespace. Any other text throws FormatException, and a null value throws
            // ArgumentNullException, before any page is closed or opened.
            bool module_presence_status_value = Boolean.Parse(module_presence_status.Value);

            // Present modules go on to the configuration checks; anything parsed as false takes
            // the missing-module branch.
            if (module_presence_status_value)
            {
                string globalconfig;
                string detectedConfig;
                string config_refnum;
                // Values are taken from positions 2, 3, 5 and 6. Positions 0 and 4 are never read.
                string detected_refnum; var kv = result.Value[2];

                kv = result.Value[2];
                globalconfig = kv.Value;

                kv = result.Value[3];
                detectedConfig = kv.Value;

                kv = result.Value[5];
                config_refnum = kv.Value;

                kv = result.Value[6];
                detected_refnum = kv.Value;

                // Compares position 2 with position 5 and position 3 with position 6 using
                // case-sensitive ordinal string equality. Either mismatch is enough. For example,
                // values "A", "B", "A", "C" at positions 2, 3, 5 and 6 pass the first test but
                // fail the second, so the popup is shown and false is returned.
                if ((globalconfig != config_refnum) || (detectedConfig != detected_refnum))
                {
                    // Invokes the close handler directly with null sender and arguments. It runs
                    // before the new page is built and shown, so any close it performs happens
                    // ahead of the popup switch.
                    StatusPageCreator.CloseButtonClick(null, null); // To Close previous page
                    // The message argument comes from the resource dictionary and is cast to
                    // string, so a non-string resource value throws here, after the previous page
                    // has already been closed.
                    PELNETEC.EvdaZa.UIAbstraction.IStatusPage _diffrentModulesIstatusPage =
                                    new Status.ModulePresenceStatusPage(elementData, rackNumber,
                                                     (string)LanguageSpecificResourceLoader.Dictionary["Detected_Module_is_diffrent_from_the_one_configured_in_this_position"], false);

                    // The page must be given its parent canvas before it is passed to
                    // ChangeToPopUpScreen. Both branches use the same shared canvas reached
                    // through ModuleUnit.VirtualCan.
                    _diffrentModulesIstatusPage.SetParent(ModuleUnit.VirtualCan.MyVirtualCanvas);
                    // Shows the mismatch page as a popup; the caller learns of this only through
                    // the false return.
                    StatusPageCreator.ChangeToPopUpScreen(_diffrentModulesIstatusPage);
                    // False here means a popup has already been shown. Callers should not display
                    // their own status page for this module afterwards.
                    return false;
                }
            }
            else //Module is Missing
            {
                // Same close-then-open sequence as the mismatch branch, but only the presence flag
                // has been read, so a list with just two entries is enough to reach this point.
                StatusPageCreator.CloseButtonClick(null, null); // To Close previous page
                PELNETEC.EvdaZa.UIAbstraction.IStatusPage _missingModuleIstatusPage =
                                new Status.ModulePresenceStatusPage(elementData, rackNumber,
                                                 (string)LanguageSpecificResourceLoader.Dictionary["Module_is_missing"], false);
                _missingModuleIstatusPage.SetParent(ModuleUnit.VirtualCan.MyVirtualCanvas);
                StatusPageCreator.ChangeToPopUpScreen(_missingModuleIstatusPage);
                // The missing-module popup has been shown; false tells the caller not to continue
                // with the normal status page.
                return false;
            }

            // Reached only when the module is present and both comparisons are equal; no page was
            // closed or opened on this path.
            return true;
        }
    }
}

/*
 * Builds, once when the type is first used, a table from category names to ordered lists of
 * (reference number, localized description) pairs, with every description read from
 * LanguageSpecificResourceLoader.Dictionary. Most other members classify a device reference number
 * by ordinal, case-sensitive substring tests. GetBarBrushForDevice chains those tests in a fixed
 * order to pick a brush from CommonResourceLoader.Dictionary. FindBusLevelInformation and
 * IsFIPIOGeneric walk DiagnosticsResource.ConfigData through its nested levels, group racks, racks
 * and elements, so that configuration must be loaded before either is called. IsStatusPageValid
 * reads a positional status result under a shared lock and, when the detected module is absent or
 * differs from the configured one, replaces the current status page with a popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.Premium;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UI.Premium.Module;
using PELNETEC.EvdaZa.UI.Premium.Resources;
using PELNETEC.EvdaZa.UI.Premium.Status;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.DeviceRef
{
    /// <summary>
    /// Holds no instance state. The catalog table and the lock object are static and shared by
    /// every caller, and most methods depend only on their string argument.
    /// </summary>
    public static class DeviceReference
    {
        /// <summary>
        /// Maps a category name to its (reference number, description) list. Only the static
        /// constructor writes it, and GetDescription only reads it. Keys use the default
        /// case-sensitive comparer, and Add throws on a repeated key, so each category name can be
        /// registered once. Each list keeps insertion order, but which list GetDescription searches
        /// first follows the dictionary's enumeration order.
        /// </summary>
        private static readonly Dictionary<string, List<KeyValuePair<string, string>>> PremiumReferenceData = new Dictionary<string, List<KeyValuePair<string, string>>>();

        /// <summary>
        /// Lock target used only by IsStatusPageValid, so concurrent calls to that method run one
        /// after the other. No other member takes this lock, and it does not guard the catalog
        /// table.
        /// </summary>
        private static readonly object Obj = new object();

        /// <summary>
        /// Initializes static members of the <see cref="DeviceReference"/> class.
        /// </summary>
        static DeviceReference()
        {
            // Each block below follows one pattern: create a list, add pairs whose Key is the
            // reference number as displayed and whose Value is the localized text for a resource
            // key, then register the list under a category name. The resource key is mostly the
            // reference with spaces turned into underscores, e.g. "TSX AEY 1600" is looked up as
            // "TSX_AEY_1600". Because this runs in the type initializer, the resource dictionary
            // must already be populated before any member of DeviceReference is first touched. Any
            // exception here surfaces as a TypeInitializationException on that access and on every
            // later one.
            List<KeyValuePair<string, string>> analogmList = new List<KeyValuePair<string, string>>();
            // The indexer result is converted with ToString and no null check. If a lookup
            // returned null, ToString would throw NullReferenceException and abort the whole type
            // initialization.
            analogmList.Add(new KeyValuePair<string, string>("TSX AEY 1600", LanguageSpecificResourceLoader.Dictionary["TSX_AEY_1600"].ToString()));
            analogmList.Add(new KeyValuePair<string, string>("TSX AEY 1614", LanguageSpecificResourceLoader.Dictionary["TSX_AEY_1614"].ToString()));
            analogmList.Add(new KeyValuePair<string, string>("TSX AEY 414", LanguageSpecificResourceLoader.Dictionary["TSX_AEY_414"].ToString()));
            analogmList.Add(new KeyValuePair<string, string>("TSX AEY 420", LanguageSpecificResourceLoader.Dictionary["TSX_AEY_420"].ToString()));
            analogmList.Add(new KeyValuePair<string, string>("TSX AEY 800", LanguageSpecificResourceLoader.Dictionary["TSX_AEY_800"].ToString()));
            analogmList.Add(new KeyValuePair<string, string>("TSX AEY 810", LanguageSpecificResourceLoader.Dictionary["TSX_AEY_810"].ToString()));
            analogmList.Add(new KeyValuePair<string, string>("TSX ASY 410", LanguageSpecificResourceLoader.Dictionary["TSX_ASY_410"].ToString()));
            analogmList.Add(new KeyValuePair<string, string>("TSX ASY 810", LanguageSpecificResourceLoader.Dictionary["TSX_ASY_810"].ToString()));
            // The eight entries split into AEY and ASY references, and GetBarBrushForDevice colors
            // them by those fragments (AEYBrush and ASYBrush) rather than by this category name.
            PremiumReferenceData.Add("Analog", analogmList);

            // Every reference in this list contains one of ESY, ETC, ETY, IBX, IBY, PBY, SAY, SCY
            // or WMY, so IsCommunicationModule is true for each and GetBarBrushForDevice paints
            // them with YellowBrush. The ETC and ETY entries also satisfy
            // IsEthCommunicationModule.
            List<KeyValuePair<string, string>> communicationmList = new List<KeyValuePair<string, string>>();
            // This reference also contains "ESY 007", which OccupyTwoSlots tests, making it the
            // only entry of this list treated as occupying two slots.
            communicationmList.Add(new KeyValuePair<string, string>("TSX ESY 007", LanguageSpecificResourceLoader.Dictionary["TSX_ESY_007"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX ETC 100", LanguageSpecificResourceLoader.Dictionary["TSX_ETC_100"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX ETC 101", LanguageSpecificResourceLoader.Dictionary["TSX_ETC_101"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX ETY 110", LanguageSpecificResourceLoader.Dictionary["TSX_ETY_110"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX ETY 120", LanguageSpecificResourceLoader.Dictionary["TSX_ETY_120"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX ETY 4103", LanguageSpecificResourceLoader.Dictionary["TSX_ETY_4103"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX ETY 5103", LanguageSpecificResourceLoader.Dictionary["TSX_ETY_5103"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX IBX 100", LanguageSpecificResourceLoader.Dictionary["TSX_IBX_100"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX IBY 100", LanguageSpecificResourceLoader.Dictionary["TSX_IBY_100"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX PBY 100", LanguageSpecificResourceLoader.Dictionary["TSX_PBY_100"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX SAY 100", LanguageSpecificResourceLoader.Dictionary["TSX_SAY_100"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX SAY 1000", LanguageSpecificResourceLoader.Dictionary["TSX_SAY_1000"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX SCY 11601", LanguageSpecificResourceLoader.Dictionary["TSX_SCY_11601"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX SCY 21601", LanguageSpecificResourceLoader.Dictionary["TSX_SCY_21601"].ToString()));
            communicationmList.Add(new KeyValuePair<string, string>("TSX WMY 100", LanguageSpecificResourceLoader.Dictionary["TSX_WMY_100"].ToString()));
            PremiumReferenceData.Add("Communication", communicationmList);

            // All four entries contain CCY or CTY, which is exactly what IsCountingModule tests,
            // so each is painted yellow.
            List<KeyValuePair<string, string>> countingmList = new List<KeyValuePair<string, string>>();
            countingmList.Add(new KeyValuePair<string, string>("TSX CCY 1128", LanguageSpecificResourceLoader.Dictionary["TSX_CCY_1128"].ToString()));
            countingmList.Add(new KeyValuePair<string, string>("TSX CTY 2A", LanguageSpecificResourceLoader.Dictionary["TSX_CTY_2A"].ToString()));
            countingmList.Add(new KeyValuePair<string, string>("TSX CTY 2C", LanguageSpecificResourceLoader.Dictionary["TSX_CTY_2C"].ToString()));
            countingmList.Add(new KeyValuePair<string, string>("TSX CTY 4A", LanguageSpecificResourceLoader.Dictionary["TSX_CTY_4A"].ToString()));
            PremiumReferenceData.Add("Counting", countingmList);

            // GetBarBrushForDevice splits these references into color groups. The D-type, FK and
            // PAY inputs go cyan, the four 16A inputs go pink, and the DMY references get the
            // mixed brush. The DSY references go red or blue depending on the characters after the
            // channel count.
            List<KeyValuePair<string, string>> discretemList = new List<KeyValuePair<string, string>>();
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 08D2", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_08D2"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 16A2", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_16A2"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 16A3", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_16A3"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 16A4", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_16A4"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 16A5", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_16A5"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 16D2", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_16D2"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 16D3", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_16D3"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 16FK", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_16FK"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 32D2K", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_32D2K"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 32D3K", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_32D3K"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DEY 64D2K", LanguageSpecificResourceLoader.Dictionary["TSX_DEY_64D2K"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DMY 28FK", LanguageSpecificResourceLoader.Dictionary["TSX_DMY_28FK"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DMY 28RFK", LanguageSpecificResourceLoader.Dictionary["TSX_DMY_28RFK"].ToString()));
            // "TSX DSY 08R4D" does not contain "DSY 08R5", so IsDiscreteRedColorModule rejects it
            // and the explicit entry in IsDiscreteBlueColorModule catches it. By contrast, 08R5
            // and 08R5A both contain "DSY 08R5" and are painted red.
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 08R4D", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_08R4D"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 08R5", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_08R5"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 08R5A", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_08R5A"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 08S5", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_08S5"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 08T2", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_08T2"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 08T22", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_08T22"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 08T31", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_08T31"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 16R5", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_16R5"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 16S4", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_16S4"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 16S5", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_16S5"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 16T2", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_16T2"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 16T3", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_16T3"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 32T2K", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_32T2K"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX DSY 64T2K", LanguageSpecificResourceLoader.Dictionary["TSX_DSY_64T2K"].ToString()));
            // The PAY references are matched by the bare "PAY" test in IsDiscreteCyanColorModule
            // and so share the cyan brush with the DEY D-type inputs.
            discretemList.Add(new KeyValuePair<string, string>("TSX PAY 262", LanguageSpecificResourceLoader.Dictionary["TSX_PAY_262"].ToString()));
            discretemList.Add(new KeyValuePair<string, string>("TSX PAY 282", LanguageSpecificResourceLoader.Dictionary["TSX_PAY_282"].ToString()));
            PremiumReferenceData.Add("Discrete", discretemList);

            // Every entry contains CAY, CFY or CSY and so satisfies IsMotionModule. Only CAY 33,
            // CAY 41, CAY 42 and the CSY references also satisfy IsMotionSecondSlotModule and
            // OccupyTwoSlots. CAY 21, CAY 22 and both CFY references count as single-slot.
            List<KeyValuePair<string, string>> motionmList = new List<KeyValuePair<string, string>>();
            motionmList.Add(new KeyValuePair<string, string>("TSX CAY 21", LanguageSpecificResourceLoader.Dictionary["TSX_CAY_21"].ToString()));
            motionmList.Add(new KeyValuePair<string, string>("TSX CAY 22", LanguageSpecificResourceLoader.Dictionary["TSX_CAY_22"].ToString()));
            motionmList.Add(new KeyValuePair<string, string>("TSX CAY 33", LanguageSpecificResourceLoader.Dictionary["TSX_CAY_33"].ToString()));
            motionmList.Add(new KeyValuePair<string, string>("TSX CAY 41", LanguageSpecificResourceLoader.Dictionary["TSX_CAY_41"].ToString()));
            motionmList.Add(new KeyValuePair<string, string>("TSX CAY 42", LanguageSpecificResourceLoader.Dictionary["TSX_CAY_42"].ToString()));
            motionmList.Add(new KeyValuePair<string, string>("TSX CFY 11", LanguageSpecificResourceLoader.Dictionary["TSX_CFY_11"].ToString()));
            motionmList.Add(new KeyValuePair<string, string>("TSX CFY 21", LanguageSpecificResourceLoader.Dictionary["TSX_CFY_21"].ToString()));
            motionmList.Add(new KeyValuePair<string, string>("TSX CSY 164", LanguageSpecificResourceLoader.Dictionary["TSX_CSY_164"].ToString()));
            // The word Advanced follows a space in the display string, and the resource key turns
            // that space into an underscore as well. Because "TSX CSY 164 Advanced" contains "CSY
            // 164", every substring test that matches the plain CSY 164 also matches this entry.
            motionmList.Add(new KeyValuePair<string, string>("TSX CSY 164 Advanced", LanguageSpecificResourceLoader.Dictionary["TSX_CSY_164_Advanced"].ToString()));
            motionmList.Add(new KeyValuePair<string, string>("TSX CSY 84", LanguageSpecificResourceLoader.Dictionary["TSX_CSY_84"].ToString()));
            motionmList.Add(new KeyValuePair<string, string>("TSX CSY 85", LanguageSpecificResourceLoader.Dictionary["TSX_CSY_85"].ToString()));
            PremiumReferenceData.Add("Motion", motionmList);

            List<KeyValuePair<string, string>> remotemList = new List<KeyValuePair<string, string>>();
            // The only catalog reference that contains REY, which is what IsREYModule and
            // IsRemoteSafetyWeighingModule test.
            remotemList.Add(new KeyValuePair<string, string>("TSX REY 200", LanguageSpecificResourceLoader.Dictionary["TSX_REY_200"].ToString()));
            PremiumReferenceData.Add("Remote", remotemList);

            List<KeyValuePair<string, string>> safetymList = new List<KeyValuePair<string, string>>();
            // Here the resource keys are identical to the references and keep the hyphen. All
            // three entries satisfy IsXPSModule, so FindBusLevelInformation reports them one slot
            // higher than their configured slot.
            safetymList.Add(new KeyValuePair<string, string>("XPS-MC16", LanguageSpecificResourceLoader.Dictionary["XPS-MC16"].ToString()));
            safetymList.Add(new KeyValuePair<string, string>("XPS-MC32", LanguageSpecificResourceLoader.Dictionary["XPS-MC32"].ToString()));
            safetymList.Add(new KeyValuePair<string, string>("XPS-MF40", LanguageSpecificResourceLoader.Dictionary["XPS-MF40"].ToString()));
            PremiumReferenceData.Add("Safety", safetymList);

            List<KeyValuePair<string, string>> weighingmList = new List<KeyValuePair<string, string>>();
            // Matched by the "ISP Y101" fragment in IsRemoteSafetyWeighingModule, which puts it in
            // the yellow branch of GetBarBrushForDevice.
            weighingmList.Add(new KeyValuePair<string, string>("TSX ISP Y101", LanguageSpecificResourceLoader.Dictionary["TSX_ISP_Y101"].ToString()));
            PremiumReferenceData.Add("Weighing", weighingmList);

            List<KeyValuePair<string, string>> supplymList = new List<KeyValuePair<string, string>>();
            // All six contain PSY and satisfy IsPowerSupply. OccupyTwoSlots only tests PSY 36, PSY
            // 55 and PSY 85, so 3610M, 5500M, 5520M and 8500M count as two slots while 1610M and
            // 2600M count as one.
            supplymList.Add(new KeyValuePair<string, string>("TSX PSY 1610M", LanguageSpecificResourceLoader.Dictionary["TSX_PSY_1610M"].ToString()));
            supplymList.Add(new KeyValuePair<string, string>("TSX PSY 2600M", LanguageSpecificResourceLoader.Dictionary["TSX_PSY_2600M"].ToString()));
            supplymList.Add(new KeyValuePair<string, string>("TSX PSY 3610M", LanguageSpecificResourceLoader.Dictionary["TSX_PSY_3610M"].ToString()));
            supplymList.Add(new KeyValuePair<string, string>("TSX PSY 5500M", LanguageSpecificResourceLoader.Dictionary["TSX_PSY_5500M"].ToString()));
            supplymList.Add(new KeyValuePair<string, string>("TSX PSY 5520M", LanguageSpecificResourceLoader.Dictionary["TSX_PSY_5520M"].ToString()));
            supplymList.Add(new KeyValuePair<string, string>("TSX PSY 8500M", LanguageSpecificResourceLoader.Dictionary["TSX_PSY_8500M"].ToString()));
            PremiumReferenceData.Add("Supply", supplymList);

            List<KeyValuePair<string, string>> cpumList = new List<KeyValuePair<string, string>>();
            // Every entry here contains H57, P57 or PCI57 and so satisfies IsCPU. The per-feature
            // tests further down (Ethernet, USB, PCMCIA, terminal ports and so on) each pick a
            // subset of these references by the digits after "P57 " or "H57 ".
            cpumList.Add(new KeyValuePair<string, string>("TSX H57 24M", LanguageSpecificResourceLoader.Dictionary["TSX_H57_24M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX H57 44M", LanguageSpecificResourceLoader.Dictionary["TSX_H57_44M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 0244M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_0244M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 104M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_104M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 154M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_154M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 1634M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_1634M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 204M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_204M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 254M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_254M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 2634M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_2634M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 304M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_304M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 354M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_354M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 3634M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_3634M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 454M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_454M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 4634M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_4634M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 554M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_554M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 5634M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_5634M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57 6634M", LanguageSpecificResourceLoader.Dictionary["TSX_P57_6634M"].ToString()));
            // The CA and CD variants have no space directly after P57, so they satisfy IsCPU but
            // none of the "P57 0..." feature tests. For example, IsCanOpen and IsTwoTerVisible
            // both return false for "TSX P57CA 0244M".
            cpumList.Add(new KeyValuePair<string, string>("TSX P57CA 0244M", LanguageSpecificResourceLoader.Dictionary["TSX_P57CA_0244M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX P57CD 0244M", LanguageSpecificResourceLoader.Dictionary["TSX_P57CD_0244M"].ToString()));
            // In "TSX PCI57 204M" the characters before 57 are "CI", so the substring "P57" never
            // occurs. None of the "P57 ..." fragment tests match the PCI57 references, which is
            // why IsCPU tests "PCI57" separately.
            cpumList.Add(new KeyValuePair<string, string>("TSX PCI57 204M", LanguageSpecificResourceLoader.Dictionary["TSX_PCI57_204M"].ToString()));
            cpumList.Add(new KeyValuePair<string, string>("TSX PCI57 354M", LanguageSpecificResourceLoader.Dictionary["TSX_PCI57_354M"].ToString()));
            PremiumReferenceData.Add("CPU", cpumList);

            List<KeyValuePair<string, string>> advantysSTBmList = new List<KeyValuePair<string, string>>();
            // The first two display strings have two spaces before the width suffix, while the
            // resource keys use a single underscore. GetDescription compares with exact equality,
            // so a caller must pass the two-space form to get a description back.
            advantysSTBmList.Add(new KeyValuePair<string, string>("STB NFP 2212  2W", LanguageSpecificResourceLoader.Dictionary["STB_NFP_2212_2W"].ToString()));
            advantysSTBmList.Add(new KeyValuePair<string, string>("STB NFP 2212  8W", LanguageSpecificResourceLoader.Dictionary["STB_NFP_2212_8W"].ToString()));
            advantysSTBmList.Add(new KeyValuePair<string, string>("STB NFP 2212 32W", LanguageSpecificResourceLoader.Dictionary["STB_NFP_2212_32W"].ToString()));
            PremiumReferenceData.Add("AdvantysSTB", advantysSTBmList);

            List<KeyValuePair<string, string>> altivarmList = new List<KeyValuePair<string, string>>();
            // References in this list are written partly with spaces and partly with underscores.
            // GetDescription only finds an entry when the caller uses the same form as stored
            // here, e.g. "ATV58_D12M2" but not "ATV58 D12M2". None of these references matches a
            // substring test in this class, so GetBarBrushForDevice returns null for them.
            altivarmList.Add(new KeyValuePair<string, string>("ATV38 PKW", LanguageSpecificResourceLoader.Dictionary["ATV38_PKW"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58 PKW", LanguageSpecificResourceLoader.Dictionary["ATV58_PKW"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D12M2", LanguageSpecificResourceLoader.Dictionary["ATV58_D12M2"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D12N4", LanguageSpecificResourceLoader.Dictionary["ATV58_D12N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D16M2X", LanguageSpecificResourceLoader.Dictionary["ATV58_D16M2X"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D16N4", LanguageSpecificResourceLoader.Dictionary["ATV58_D16N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D23M2X", LanguageSpecificResourceLoader.Dictionary["ATV58_D23M2X"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D23N4", LanguageSpecificResourceLoader.Dictionary["ATV58_D23N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D28M2X", LanguageSpecificResourceLoader.Dictionary["ATV58_D28M2X"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D28N4", LanguageSpecificResourceLoader.Dictionary["ATV58_D28N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D33M2X", LanguageSpecificResourceLoader.Dictionary["ATV58_D33M2X"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D33N4", LanguageSpecificResourceLoader.Dictionary["ATV58_D33N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D46M2X", LanguageSpecificResourceLoader.Dictionary["ATV58_D46M2X"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D46N4", LanguageSpecificResourceLoader.Dictionary["ATV58_D46N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D54N4", LanguageSpecificResourceLoader.Dictionary["ATV58_D54N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D64N4", LanguageSpecificResourceLoader.Dictionary["ATV58_D64N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_D79N4", LanguageSpecificResourceLoader.Dictionary["ATV58_D79N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U09M2", LanguageSpecificResourceLoader.Dictionary["ATV58_U09M2"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U18M2", LanguageSpecificResourceLoader.Dictionary["ATV58_U18M2"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U18N4", LanguageSpecificResourceLoader.Dictionary["ATV58_U18N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U29M2", LanguageSpecificResourceLoader.Dictionary["ATV58_U29M2"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U29N4", LanguageSpecificResourceLoader.Dictionary["ATV58_U29N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U41M2", LanguageSpecificResourceLoader.Dictionary["ATV58_U41M2"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U41N4", LanguageSpecificResourceLoader.Dictionary["ATV58_U41N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U54M2", LanguageSpecificResourceLoader.Dictionary["ATV58_U54M2"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U54N4", LanguageSpecificResourceLoader.Dictionary["ATV58_U54N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U72M2", LanguageSpecificResourceLoader.Dictionary["ATV58_U72M2"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U72N4", LanguageSpecificResourceLoader.Dictionary["ATV58_U72N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U90M2", LanguageSpecificResourceLoader.Dictionary["ATV58_U90M2"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58_U90N4", LanguageSpecificResourceLoader.Dictionary["ATV58_U90N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F PKW", LanguageSpecificResourceLoader.Dictionary["ATV58F_PKW"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_D12N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_D12N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_D16N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_D16N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_D23N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_D23N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_D28N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_D28N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_D33N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_D33N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_D46N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_D46N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_D54N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_D54N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_D64N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_D64N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_D79N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_D79N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_U18N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_U18N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_U29N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_U29N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_U41N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_U41N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_U54N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_U54N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_U72N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_U72N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV58F_U90N4", LanguageSpecificResourceLoader.Dictionary["ATV58F_U90N4"].ToString()));
            altivarmList.Add(new KeyValuePair<string, string>("ATV68", LanguageSpecificResourceLoader.Dictionary["ATV68"].ToString()));
            PremiumReferenceData.Add("Altivar", altivarmList);

            List<KeyValuePair<string, string>> gatewaymList = new List<KeyValuePair<string, string>>();
            // "TBX SAP 10" is not covered by the FIPIO prefix tests or by any color test, so it
            // gets no brush.
            gatewaymList.Add(new KeyValuePair<string, string>("TBX SAP 10", LanguageSpecificResourceLoader.Dictionary["TBX_SAP_10"].ToString()));
            PremiumReferenceData.Add("Gateway", gatewaymList);

            List<KeyValuePair<string, string>> inductelmList = new List<KeyValuePair<string, string>>();
            inductelmList.Add(new KeyValuePair<string, string>("XGKS 130421", LanguageSpecificResourceLoader.Dictionary["XGKS_130421"].ToString()));
            inductelmList.Add(new KeyValuePair<string, string>("XGPS 1304202", LanguageSpecificResourceLoader.Dictionary["XGPS_1304202"].ToString()));
            PremiumReferenceData.Add("Inductel", inductelmList);

            List<KeyValuePair<string, string>> lexiummList = new List<KeyValuePair<string, string>>();
            // References here start with LXM15 or MHDA, and none of them matches a substring test
            // in this class, so GetBarBrushForDevice returns null for each.
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 HC11 N4X", LanguageSpecificResourceLoader.Dictionary["LXM15_HC11_N4X"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 HC20 N4X", LanguageSpecificResourceLoader.Dictionary["LXM15_HC20_N4X"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 LD10 N4", LanguageSpecificResourceLoader.Dictionary["LXM15_LD10_N4"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 LD13 M3", LanguageSpecificResourceLoader.Dictionary["LXM15_LD13_M3"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 LD17 N4", LanguageSpecificResourceLoader.Dictionary["LXM15_LD17_N4"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 LD21 M3", LanguageSpecificResourceLoader.Dictionary["LXM15_LD21_M3"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 LD28 M3", LanguageSpecificResourceLoader.Dictionary["LXM15_LD28_M3"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 LU60 N4", LanguageSpecificResourceLoader.Dictionary["LXM15_LU60_N4"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 MD28 N4", LanguageSpecificResourceLoader.Dictionary["LXM15_MD28_N4"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 MD40 N4", LanguageSpecificResourceLoader.Dictionary["LXM15_MD40_N4"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("LXM15 MD56 N4", LanguageSpecificResourceLoader.Dictionary["LXM15_MD56_N4"].ToString()));
            // For these entries the resource key keeps the dot of the " .00" suffix, e.g. "MHDA
            // 1004 .00" is looked up as "MHDA_1004_.00".
            lexiummList.Add(new KeyValuePair<string, string>("MHDA 1004 .00", LanguageSpecificResourceLoader.Dictionary["MHDA_1004_.00"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("MHDA 1008 .00", LanguageSpecificResourceLoader.Dictionary["MHDA_1008_.00"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("MHDA 1017 .00", LanguageSpecificResourceLoader.Dictionary["MHDA_1017_.00"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("MHDA 1028 .00", LanguageSpecificResourceLoader.Dictionary["MHDA_1028_.00"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("MHDA 1056 .00", LanguageSpecificResourceLoader.Dictionary["MHDA_1056_.00"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("MHDA 1112 .00", LanguageSpecificResourceLoader.Dictionary["MHDA_1112_.00"].ToString()));
            lexiummList.Add(new KeyValuePair<string, string>("MHDA 1198 .00", LanguageSpecificResourceLoader.Dictionary["MHDA_1198_.00"].ToString()));
            PremiumReferenceData.Add("Lexium", lexiummList);

            List<KeyValuePair<string, string>> magelisList = new List<KeyValuePair<string, string>>();
            // Here the reference and the resource key are the same string, hyphen included, and no
            // substring test in this class matches these references.
            magelisList.Add(new KeyValuePair<string, string>("XBT-F011310", LanguageSpecificResourceLoader.Dictionary["XBT-F011310"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-F023310", LanguageSpecificResourceLoader.Dictionary["XBT-F023310"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-F024310", LanguageSpecificResourceLoader.Dictionary["XBT-F024310"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-F024510", LanguageSpecificResourceLoader.Dictionary["XBT-F024510"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-F024610", LanguageSpecificResourceLoader.Dictionary["XBT-F024610"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-F032310", LanguageSpecificResourceLoader.Dictionary["XBT-F032310"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-F034310", LanguageSpecificResourceLoader.Dictionary["XBT-F034310"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-F034510", LanguageSpecificResourceLoader.Dictionary["XBT-F034510"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-F034610", LanguageSpecificResourceLoader.Dictionary["XBT-F034610"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-FC022310", LanguageSpecificResourceLoader.Dictionary["XBT-FC022310"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-FC044310", LanguageSpecificResourceLoader.Dictionary["XBT-FC044310"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-FC044510", LanguageSpecificResourceLoader.Dictionary["XBT-FC044510"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-FC044610", LanguageSpecificResourceLoader.Dictionary["XBT-FC044610"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-FC064310", LanguageSpecificResourceLoader.Dictionary["XBT-FC064310"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-FC064510", LanguageSpecificResourceLoader.Dictionary["XBT-FC064510"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-FC064610", LanguageSpecificResourceLoader.Dictionary["XBT-FC064610"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-FC084310", LanguageSpecificResourceLoader.Dictionary["XBT-FC084310"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-FC084510", LanguageSpecificResourceLoader.Dictionary["XBT-FC084510"].ToString()));
            magelisList.Add(new KeyValuePair<string, string>("XBT-FC084610", LanguageSpecificResourceLoader.Dictionary["XBT-FC084610"].ToString()));
            PremiumReferenceData.Add("Magelis", magelisList);

            List<KeyValuePair<string, string>> momentummList = new List<KeyValuePair<string, string>>();
            // Each reference starting with "170 A" satisfies IsMomentum, as do the six OTHER
            // entries further down. This list also shows the order of tests in
            // GetBarBrushForDevice. "170 AMM 090 00" contains AMM and so gets ASYBrush. The other
            // references in this list match no test there and get null.
            momentummList.Add(new KeyValuePair<string, string>("170 AAI 030 00", LanguageSpecificResourceLoader.Dictionary["170_AAI_030_00"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 AAI 140 00", LanguageSpecificResourceLoader.Dictionary["170_AAI_140_00"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 AAI 520 40", LanguageSpecificResourceLoader.Dictionary["170_AAI_520_40"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 AAO 120 00", LanguageSpecificResourceLoader.Dictionary["170_AAO_120_00"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 AAO 921 00", LanguageSpecificResourceLoader.Dictionary["170_AAO_921_00"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 AMM 090 00", LanguageSpecificResourceLoader.Dictionary["170_AMM_090_00"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ANR 120 90", LanguageSpecificResourceLoader.Dictionary["170_ANR_120_90"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ANR 120 91", LanguageSpecificResourceLoader.Dictionary["170_ANR_120_91"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADI 340 00", LanguageSpecificResourceLoader.Dictionary["170_ADI_340_00"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADI 350 00", LanguageSpecificResourceLoader.Dictionary["170_ADI_350_00"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADI 540 50", LanguageSpecificResourceLoader.Dictionary["170_ADI_540_50"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADI 740 50", LanguageSpecificResourceLoader.Dictionary["170_ADI_740_50"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADM 350 10", LanguageSpecificResourceLoader.Dictionary["170_ADM_350_10"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADM 350 11", LanguageSpecificResourceLoader.Dictionary["170_ADM_350_11"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADM 350 15", LanguageSpecificResourceLoader.Dictionary["170_ADM_350_15"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADM 370 10", LanguageSpecificResourceLoader.Dictionary["170_ADM_370_10"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADM 390 10", LanguageSpecificResourceLoader.Dictionary["170_ADM_390_10"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADM 390 30", LanguageSpecificResourceLoader.Dictionary["170_ADM_390_30"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADM 690 50", LanguageSpecificResourceLoader.Dictionary["170_ADM_690_50"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADM 690 51", LanguageSpecificResourceLoader.Dictionary["170_ADM_690_51"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADM 850 10", LanguageSpecificResourceLoader.Dictionary["170_ADM_850_10"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADO 340 00", LanguageSpecificResourceLoader.Dictionary["170_ADO_340_00"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADO 350 00", LanguageSpecificResourceLoader.Dictionary["170_ADO_350_00"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADO 530 50", LanguageSpecificResourceLoader.Dictionary["170_ADO_530_50"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADO 540 50", LanguageSpecificResourceLoader.Dictionary["170_ADO_540_50"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADO 730 50", LanguageSpecificResourceLoader.Dictionary["170_ADO_730_50"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADO 740 50", LanguageSpecificResourceLoader.Dictionary["170_ADO_740_50"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ADO 830 30", LanguageSpecificResourceLoader.Dictionary["170_ADO_830_30"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 ARM 370 30", LanguageSpecificResourceLoader.Dictionary["170_ARM_370_30"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("170 AEC 920 00", LanguageSpecificResourceLoader.Dictionary["170_AEC_920_00"].ToString()));
            // Because the tests match substrings, "OTHER FED" in IsMomentum already covers "OTHER
            // FED_P". The same holds for the FRD and FSD pairs.
            momentummList.Add(new KeyValuePair<string, string>("OTHER FED", LanguageSpecificResourceLoader.Dictionary["OTHER_FED"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("OTHER FED_P", LanguageSpecificResourceLoader.Dictionary["OTHER_FED_P"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("OTHER FRD", LanguageSpecificResourceLoader.Dictionary["OTHER_FRD"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("OTHER FRD_P", LanguageSpecificResourceLoader.Dictionary["OTHER_FRD_P"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("OTHER FSD", LanguageSpecificResourceLoader.Dictionary["OTHER_FSD"].ToString()));
            momentummList.Add(new KeyValuePair<string, string>("OTHER FSD_P", LanguageSpecificResourceLoader.Dictionary["OTHER_FSD_P"].ToString()));
            PremiumReferenceData.Add("Momentum", momentummList);

            List<KeyValuePair<string, string>> standardProfilesList = new List<KeyValuePair<string, string>>();
            // These profile references neither begin with "170 A" nor contain "OTHER", so
            // IsMomentum returns false for them. No substring test in this class matches them, and
            // GetBarBrushForDevice returns null for each.
            standardProfilesList.Add(new KeyValuePair<string, string>("FED C32", LanguageSpecificResourceLoader.Dictionary["FED_C32"].ToString()));
            standardProfilesList.Add(new KeyValuePair<string, string>("FED C32 P", LanguageSpecificResourceLoader.Dictionary["FED_C32_P"].ToString()));
            standardProfilesList.Add(new KeyValuePair<string, string>("FED M32", LanguageSpecificResourceLoader.Dictionary["FED_M32"].ToString()));
            standardProfilesList.Add(new KeyValuePair<string, string>("FED M32 P", LanguageSpecificResourceLoader.Dictionary["FED_M32_P"].ToString()));
            standardProfilesList.Add(new KeyValuePair<string, string>("FRD C2", LanguageSpecificResourceLoader.Dictionary["FRD_C2"].ToString()));
            standardProfilesList.Add(new KeyValuePair<string, string>("FRD C2 P", LanguageSpecificResourceLoader.Dictionary["FRD_C2_P"].ToString()));
            standardProfilesList.Add(new KeyValuePair<string, string>("FSD C8", LanguageSpecificResourceLoader.Dictionary["FSD_C8"].ToString()));
            standardProfilesList.Add(new KeyValuePair<string, string>("FSD C8 P", LanguageSpecificResourceLoader.Dictionary["FSD_C8_P"].ToString()));
            standardProfilesList.Add(new KeyValuePair<string, string>("FSD M8", LanguageSpecificResourceLoader.Dictionary["FSD_M8"].ToString()));
            standardProfilesList.Add(new KeyValuePair<string, string>("FSD M8 P", LanguageSpecificResourceLoader.Dictionary["FSD_M8_P"].ToString()));
            PremiumReferenceData.Add("StandardProfiles", standardProfilesList);

            List<KeyValuePair<string, string>> fipioAnalogmList = new List<KeyValuePair<string, string>>();
            // These three references are exactly what IsFIPIOAnalog matches by its AES, AMS and
            // ASS prefixes.
            fipioAnalogmList.Add(new KeyValuePair<string, string>("TBX AES 400", LanguageSpecificResourceLoader.Dictionary["TBX_AES_400"].ToString()));
            fipioAnalogmList.Add(new KeyValuePair<string, string>("TBX AMS 620", LanguageSpecificResourceLoader.Dictionary["TBX_AMS_620"].ToString()));
            fipioAnalogmList.Add(new KeyValuePair<string, string>("TBX ASS 200", LanguageSpecificResourceLoader.Dictionary["TBX_ASS_200"].ToString()));
            PremiumReferenceData.Add("TBXANALOG", fipioAnalogmList);

            List<KeyValuePair<string, string>> fipioCompactMList = new List<KeyValuePair<string, string>>();
            // Together with the next list, these entries are what IsFIPIODigital matches through
            // its CEP, CSP, DES, DMS and DSS prefixes. None of them gets a brush from
            // GetBarBrushForDevice.
            fipioCompactMList.Add(new KeyValuePair<string, string>("TBX CEP 1622", LanguageSpecificResourceLoader.Dictionary["TBX_CEP_1622"].ToString()));
            fipioCompactMList.Add(new KeyValuePair<string, string>("TBX CSP 1622", LanguageSpecificResourceLoader.Dictionary["TBX_CSP_1622"].ToString()));
            fipioCompactMList.Add(new KeyValuePair<string, string>("TBX CSP 1625", LanguageSpecificResourceLoader.Dictionary["TBX_CSP_1625"].ToString()));
            PremiumReferenceData.Add("TBXCOMPACTDISCRETE", fipioCompactMList);

            List<KeyValuePair<string, string>> fipioDiscreteList = new List<KeyValuePair<string, string>>();
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DES 1622", LanguageSpecificResourceLoader.Dictionary["TBX_DES_1622"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DES 1633", LanguageSpecificResourceLoader.Dictionary["TBX_DES_1633"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DES 16C22", LanguageSpecificResourceLoader.Dictionary["TBX_DES_16C22"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DES 16F22", LanguageSpecificResourceLoader.Dictionary["TBX_DES_16F22"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DES 16S04", LanguageSpecificResourceLoader.Dictionary["TBX_DES_16S04"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DMS 1025", LanguageSpecificResourceLoader.Dictionary["TBX_DMS_1025"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DMS 1625", LanguageSpecificResourceLoader.Dictionary["TBX_DMS_1625"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DMS 16C22", LanguageSpecificResourceLoader.Dictionary["TBX_DMS_16C22"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DMS 16C222", LanguageSpecificResourceLoader.Dictionary["TBX_DMS_16C222"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DMS 16P22", LanguageSpecificResourceLoader.Dictionary["TBX_DMS_16P22"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DMS 16S44", LanguageSpecificResourceLoader.Dictionary["TBX_DMS_16S44"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DSS 1235", LanguageSpecificResourceLoader.Dictionary["TBX_DSS_1235"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DSS 1622", LanguageSpecificResourceLoader.Dictionary["TBX_DSS_1622"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DSS 1625", LanguageSpecificResourceLoader.Dictionary["TBX_DSS_1625"].ToString()));
            fipioDiscreteList.Add(new KeyValuePair<string, string>("TBX DSS 16C22", LanguageSpecificResourceLoader.Dictionary["TBX_DSS_16C22"].ToString()));
            PremiumReferenceData.Add("TBXDISCRETE", fipioDiscreteList);

            List<KeyValuePair<string, string>> tsxList = new List<KeyValuePair<string, string>>();
            // The bare "TSX 57" contains neither "P57", "H57" nor "PCI57", so IsCPU and all the
            // CPU feature tests return false for it.
            tsxList.Add(new KeyValuePair<string, string>("TSX 37", LanguageSpecificResourceLoader.Dictionary["TSX_37"].ToString()));
            tsxList.Add(new KeyValuePair<string, string>("TSX 57", LanguageSpecificResourceLoader.Dictionary["TSX_57"].ToString()));
            PremiumReferenceData.Add("TSX", tsxList);

            List<KeyValuePair<string, string>> ip65mList = new List<KeyValuePair<string, string>>();
            // These TBX references use EEP and ESP, which no FIPIO prefix test covers, so
            // IsFIPIOAnalog and IsFIPIODigital both return false for them.
            ip65mList.Add(new KeyValuePair<string, string>("TBX EEP 08C22", LanguageSpecificResourceLoader.Dictionary["TBX_EEP_08C22"].ToString()));
            ip65mList.Add(new KeyValuePair<string, string>("TBX EEP 1622", LanguageSpecificResourceLoader.Dictionary["TBX_EEP_1622"].ToString()));
            ip65mList.Add(new KeyValuePair<string, string>("TBX ESP 08C22", LanguageSpecificResourceLoader.Dictionary["TBX_ESP_08C22"].ToString()));
            ip65mList.Add(new KeyValuePair<string, string>("TBX ESP 1622", LanguageSpecificResourceLoader.Dictionary["TBX_ESP_1622"].ToString()));
            PremiumReferenceData.Add("IP65", ip65mList);

            List<KeyValuePair<string, string>> ip67mList = new List<KeyValuePair<string, string>>();
            // The EEF and ESF references match no substring test in this class. In particular,
            // "TSX ESF 08T22" does not contain "DSY 08T", so GetBarBrushForDevice returns null for
            // it.
            ip67mList.Add(new KeyValuePair<string, string>("TSX EEF 08D2", LanguageSpecificResourceLoader.Dictionary["TSX_EEF_08D2"].ToString()));
            ip67mList.Add(new KeyValuePair<string, string>("TSX EEF 16D2", LanguageSpecificResourceLoader.Dictionary["TSX_EEF_16D2"].ToString()));
            ip67mList.Add(new KeyValuePair<string, string>("TSX EEF 16DT2", LanguageSpecificResourceLoader.Dictionary["TSX_EEF_16DT2"].ToString()));
            ip67mList.Add(new KeyValuePair<string, string>("TSX ESF 08T22", LanguageSpecificResourceLoader.Dictionary["TSX_ESF_08T22"].ToString()));
            PremiumReferenceData.Add("IP67", ip67mList);
        }

        #region Private Methods

        /// <summary>
        /// Ordinal, case-sensitive substring test: "TSX PSY 2600M" gives true, and "tsx psy 2600m"
        /// gives false. A null refnum throws NullReferenceException, as it does in every
        /// Contains-based test in this class.
        /// </summary>
        public static bool IsPowerSupply(string refnum)
        {
            return refnum.Contains("PSY");
        }

        /// <summary>
        /// Verifies whether the <c>refnum</c> falls on the special CPU 
        /// which occupy two slot.
        /// </summary>
        /// <param name="refnum">
        /// the <c>System.String</c> contains the reference number of the device.
        /// </param>
        /// <returns>
        /// true if <c>refnum</c> falls on the special CPU which occupy two 
        /// slot else false.
        /// </returns>
        public static bool OccupyTwoSlots(string refnum)
        {
            // True when any listed fragment occurs anywhere in refnum. The fragments are prefixes
            // of the numeric part, so "PSY 36" matches "TSX PSY 3610M". The "P57 204M" fragment
            // does not match "TSX PCI57 204M", because that string has "CI57" rather than "P57",
            // so PCI57 CPUs count as one slot. Every fragment tested by IsMotionSecondSlotModule
            // and IsXPSModule also appears here.
            return (refnum.Contains("PSY 36") 
                || refnum.Contains("PSY 55") 
                || refnum.Contains("PSY 85") 
                || refnum.Contains("H57") 
                || refnum.Contains("P57 204M") 
                || refnum.Contains("P57 304M") 
                || refnum.Contains("P57 254M") 
                || refnum.Contains("P57 354M") 
                || refnum.Contains("P57 454M") 
                || refnum.Contains("P57 554M") 
                || refnum.Contains("P57 4634M") 
                || refnum.Contains("P57 5634M") 
                || refnum.Contains("P57 6634M") 
                || refnum.Contains("ESY 007") 
                || refnum.Contains("XPS-MC") 
                || refnum.Contains("XPS-MF") 
                || refnum.Contains("CAY 33") 
                || refnum.Contains("CAY 41") 
                || refnum.Contains("CAY 42") 
                || refnum.Contains("CAY 164") 
                || refnum.Contains("CAY 84") 
                || refnum.Contains("CAY 85") 
                || refnum.Contains("CSY 164") 
                || refnum.Contains("CSY 84") 
                || refnum.Contains("CSY 85"));
        }

        /// <summary>
        /// Verifies whether the <c>refnum</c> contains "H57", "P57" and
        /// "PCI57" along with other PKW.
        /// </summary>
        /// <param name="refnum">
        /// the <c>System.String</c> contains the reference number of the device.
        /// </param>
        /// <returns>
        /// true if <c>refnum</c> contains "H57", "P57" and
        /// "PCI57" along with other PKW else false
        /// </returns>
        public static bool IsCPU(string refnum)
        {
            // "P57" also matches the CA and CD variants, such as "TSX P57CA 0244M", but it never
            // occurs inside a PCI57 reference, which is why the third test exists.
            return refnum.Contains("H57") 
                || refnum.Contains("P57") 
                || refnum.Contains("PCI57");
        }

        /// <summary>
        /// Based on the reference number of a device, the 
        /// method gets its equivalent color in <c>Brush</c> to be drawn
        /// over the scheme.
        /// </summary>
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>Brush</c> color corresponding to the refnum taken as argument.
        /// </returns>
        public static Brush GetBarBrushForDevice(string refnum)
        {
            // The first branch that matches wins, so the order of tests decides overlaps. CPUs,
            // supplies and communication, counting, motion, remote, safety and weighing modules
            // are yellow; only after that are the analog and discrete groups tried. Worked
            // example: "TSX DSY 08R5A" fails every earlier test, contains "DSY 08R5", and gets
            // RedBrush before the blue test is reached. References that match nothing, such as
            // "TBX DES 1622", get null, so callers must handle a null brush.
            if (IsCPU(refnum) || IsPowerSupply(refnum) || IsCommunicationModule(refnum) || IsCountingModule(refnum) || IsMotionModule(refnum) || IsRemoteSafetyWeighingModule(refnum))
            {
                // The dictionary entry is cast directly, so an entry under this key that is not a
                // Brush throws InvalidCastException instead of falling through to the next branch.
                return (Brush)CommonResourceLoader.Dictionary["YellowBrush"];
            }
            else if (refnum.Contains("AEY"))
            {
                // Reached only when no yellow test matched; every AEY reference in the catalog
                // ends here.
                return (Brush)CommonResourceLoader.Dictionary["AEYBrush"];
            }
            else if (refnum.Contains("AMM") || refnum.Contains("ASY"))
            {
                // AMM shares this branch with ASY, so "170 AMM 090 00" gets the same brush as "TSX
                // ASY 410".
                return (Brush)CommonResourceLoader.Dictionary["ASYBrush"];
            }
            else if (IsDiscreteCyanColorModule(refnum))
            {
                // Tested before red, so a reference matching both the cyan and red fragments would
                // be cyan. No catalog reference matches both.
                return (Brush)CommonResourceLoader.Dictionary["DEYBrush"];
            }
            else if (IsDiscreteRedColorModule(refnum))
            {
                return (Brush)CommonResourceLoader.Dictionary["RedBrush"];
            }
            else if (IsDiscreteCyanBlueMixedModule(refnum))
            {
                // The catalog's DMY references match neither the red test before this one nor the
                // blue test after it, so for them the position in the chain does not change the
                // result.
                return (Brush)CommonResourceLoader.Dictionary["CyanBlueMixedBrush"];
            }
            else if (IsDiscreteBlueColorModule(refnum))
            {
                return (Brush)CommonResourceLoader.Dictionary["BlueBrush"];
            }
            else if (IsDiscretePinkColorModule(refnum))
            {
                // Pink comes last. The 16A inputs reach it only because IsDiscreteCyanColorModule
                // lists the DEY suffixes one by one instead of matching "DEY" alone.
                return (Brush)CommonResourceLoader.Dictionary["PinkBrush"];
            }
            else
            {
                // No category matched. For example, "ATV68", "TBX DES 1622" and "170 AAI 030 00"
                // all come back as null.
                return null;
            }
        }

        /// <summary>
        /// Gets a brief description of a refrence passed.
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>string</c> containing the brief description of refnum.
        /// </returns> 
        public static string GetDescription(string refnum)
        {
            // Linear search over every list with exact, case-sensitive equality on the reference
            // number, returning the first pair found. The lists are visited in the dictionary's
            // enumeration order. A null or unknown refnum yields string.Empty rather than null or
            // an exception. So does one that differs only in spacing, such as "STB NFP 2212 2W"
            // with a single space. Cost grows with the total number of entries in the table.
            foreach (string key in PremiumReferenceData.Keys)
            {
                var deviceToFind = PremiumReferenceData[key];
                // Where filters lazily, and the return inside the loop ends both loops at the
                // first match, so any later duplicate of the same reference is never reached.
                foreach (var device in deviceToFind.Where(innerval => innerval.Key == refnum))
                {
                    return device.Value;
                }
            }

            // Empty string, not null, signals that no catalog entry has exactly this reference.
            return string.Empty;
        }

        /// <summary>
        /// Gets flag indicate whether Unitel or FIPIO is available
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating Unitel or FIPIO is Visible.
        /// </returns>
        internal static bool IsUnitelOrFIPIOVisible(string refnum)
        {
            // Matches the x54M CPUs from 154M to 554M. "TSX PCI57 354M" returns false, because
            // "CI57" does not contain "P57", and "TSX P57 104M" returns false because its digits
            // differ.
            return (refnum.Contains("P57 154M")) || (refnum.Contains("P57 254M")) || (refnum.Contains("P57 354M")) || (refnum.Contains("P57 454M")) || (refnum.Contains("P57 554M"));
        }

        /// <summary>
        /// Gets flag indicate whether Ethernet is available
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating Ethernet is available.
        /// </returns>
        internal static bool IsEthVisible(string refnum)
        {
            // Matches both H57 CPUs and the P57 x634M references from 1634M to 6634M. "TSX P57
            // 154M" returns false.
            return (refnum.Contains("H57 24M")) || (refnum.Contains("H57 44M")) || (refnum.Contains("P57 1634M")) || (refnum.Contains("P57 2634M")) || (refnum.Contains("P57 3634M")) || (refnum.Contains("P57 4634M")) || (refnum.Contains("P57 5634M")) || (refnum.Contains("P57 6634M"));
        }

        /// <summary>
        /// Gets flag indicate whether communication module is Ethernet
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating communication module is Ethernet.
        /// </returns>
        public static bool IsEthCommunicationModule(string refnum)
        {
            // Matches the ETC and ETY references. Each of these also satisfies
            // IsCommunicationModule, so this flag is true only for a subset of those modules.
            return refnum.Contains("ETC") || refnum.Contains("ETY");
        }

        /// <summary>
        /// Gets flag indicate whether Two Terminal Port is available
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating Two Terminal Port is available.
        /// </returns>
        internal static bool IsTwoTerVisible(string refnum)
        {
            // Prefix tests on the digits after "P57 ". "P57 1" covers 104M, 154M and 1634M; "P57
            // 02" covers 0244M; "P57 2" covers 204M, 254M and 2634M; and "P57 3" covers 304M, 354M
            // and 3634M. The 4xx, 5xx and 6634M CPUs, both H57 CPUs, the PCI57 CPUs and the CA and
            // CD variants return false.
            return (refnum.Contains("P57 1")) || (refnum.Contains("P57 02")) || (refnum.Contains("P57 2")) || (refnum.Contains("P57 3"));
        }

        /// <summary>
        /// Gets flag indicate whether USB is available
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating USB is available.
        /// </returns>
        internal static bool IsUSBVisible(string refnum)
        {
            // True for both H57 CPUs and for the 454M, 554M, 4634M, 5634M and 6634M P57 CPUs.
            // IsPCMCIA tests the same six fragments, so the two flags agree for any input.
            return ((refnum.Contains("H57")) || (refnum.Contains("P57 454M")) || (refnum.Contains("P57 554M")) || (refnum.Contains("P57 4634M")) || (refnum.Contains("P57 5634M")) || (refnum.Contains("P57 6634M")));
        }

        /// <summary>
        /// Gets flag indicate whether CanOpen is available
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating CanOpen is available.
        /// </returns>
        internal static bool IsCanOpen(string refnum)
        {
            // Requires the space directly after P57, so only "TSX P57 0244M" in the catalog
            // matches, not the CA or CD variant.
            return (refnum.Contains("P57 0244M"));
        }

        /// <summary>
        /// Gets flag indicate whether PCMCIA card is available
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating PCMCIA card is available.
        /// </returns>
        internal static bool IsPCMCIA(string refnum)
        {
            // Same six fragments as IsUSBVisible in a different order, so the result is identical
            // for every refnum.
            return ((refnum.Contains("H57")) || (refnum.Contains("P57 454M")) || (refnum.Contains("P57 4634M")) || (refnum.Contains("P57 554M")) || (refnum.Contains("P57 5634M")) || (refnum.Contains("P57 6634M")));
        }

        /// <summary>
        /// Gets flag indicate whether the Device is Momentum
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Momentum.
        /// </returns>
        internal static bool IsMomentum(string refnum)
        {
            // Every catalog reference starting with "170 A" matches here. Substring matching means
            // each _P check is already covered by its shorter partner; for example, "OTHER FSD" is
            // true for "OTHER FSD_P". The "FED C32" style profiles do not contain "OTHER", so they
            // are not counted.
            return (refnum.Contains("170 A") || (refnum.Contains("OTHER FED")) || (refnum.Contains("OTHER FED_P")) || (refnum.Contains("OTHER FRD")) || (refnum.Contains("OTHER FRD_P")) || (refnum.Contains("OTHER FSD")) || (refnum.Contains("OTHER FSD_P")));
        }

        /// <summary>
        /// Gets flag indicate whether its FIPIO Analog Module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its FIPIO Analog Module.
        /// </returns>
        internal static bool IsFIPIOAnalog(string refnum)
        {
            // Prefix tests covering the three TBX analog references. The TBX references with EEP
            // and ESP are not included.
            return ((refnum.Contains("TBX AES")) || (refnum.Contains("TBX AMS")) || (refnum.Contains("TBX ASS")));
        }

        /// <summary>
        /// Gets flag indicate whether its FIPIO Digital Module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its FIPIO Digital Module.
        /// </returns>
        internal static bool IsFIPIODigital(string refnum)
        {
            // Covers the compact and discrete TBX lists by prefix. "TBX ESP 1622" and "TBX EEP
            // 1622" return false.
            return ((refnum.Contains("TBX CEP")) || (refnum.Contains("TBX CSP")) || (refnum.Contains("TBX DES")) || (refnum.Contains("TBX DMS")) || (refnum.Contains("TBX DSS")));
        }

        /// <summary>
        /// Gets flag indicate whether its Motion Module which occupies
        /// single slot.
        /// Note: When there are two CPU modules =>CPU + Motion (observed)
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Motion Module which 
        /// occupies
        /// single slot.
        /// </returns>
        internal static bool IsMotionSecondSlotModule(string refnum)
        {
            // Selects the motion references that FindBusLevelInformation shifts up by one slot.
            // CAY 21, CAY 22 and the CFY references are left out, so they keep their configured
            // slot number. Every fragment here also appears in OccupyTwoSlots.
            return (refnum.Contains("CAY 33") || (refnum.Contains("CAY 41")) || (refnum.Contains("CAY 42")) || (refnum.Contains("CAY 164")) || (refnum.Contains("CAY 84")) || (refnum.Contains("CAY 85")) || (refnum.Contains("CSY 84")) || (refnum.Contains("CSY 85")) || (refnum.Contains("CSY 164")));
        }

        /// <summary>
        /// Gets flag indicate whether the device is a Safety XPS module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Safety XPS module
        /// </returns>
        internal static bool IsXPSModule(string refnum)
        {
            // Matches all three safety references. FindBusLevelInformation applies the same
            // one-slot shift to these as to the second-slot motion modules.
            return ((refnum.Contains("XPS-MC")) || (refnum.Contains("XPS-MF")));
        }

        /// <summary>
        /// Gets flag indicate whether the device is a Remote REY Module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Remote REY Module
        /// </returns>
        internal static bool IsREYModule(string refnum)
        {
            // Plain substring test; in the catalog only "TSX REY 200" contains REY.
            return ((refnum.Contains("REY")));
        }

        /// <summary>
        /// Gets flag indicate whether its FIPIO module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its FIPIO module.
        /// </returns>
        internal static bool IsFIPIOGeneric(string refnum)
        {
            // Flattens the ConfigData levels, group racks and racks into their elements. It keeps
            // those whose Ref attribute equals refnum exactly and whose enclosing level has a Type
            // attribute equal to the name of DiagnosticsAttribute.FIPIO. The Type test applies to
            // the level t, not to the element, so any element of a FIPIO level with the right
            // reference counts. Unlike the substring tests, the result depends on the loaded
            // configuration, so the same refnum can be true in one configuration and false in
            // another.
            var fipioDevices = DiagnosticsResource.ConfigData.LayoutLevels
                .SelectMany(t => t.LayoutGroupRacks.SelectMany(rack => rack.LayoutRacks.
                    SelectMany(devices => devices.LayoutElements.Where(device => device.NodeInfo[DiagnosticsAttribute.Ref.ToString()] == refnum && t.NodeInfo[DiagnosticsAttribute.Type.ToString()] == DiagnosticsAttribute.FIPIO.ToString())))).ToList();

            // One match is enough, but ToList builds the full list first, so the whole
            // configuration is scanned even when the first element matches.
            return (fipioDevices.Count > 0);
        }

        /// <summary>
        /// Gets flag indicate whether its Communication module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Communication module.
        /// </returns>
        internal static bool IsCommunicationModule(string refnum)
        {
            // These nine fragments together match every reference in the communication list.
            // Because this test sits in the first branch of GetBarBrushForDevice, a match here
            // always yields YellowBrush.
            return (refnum.Contains("ESY") || (refnum.Contains("ETC")) || (refnum.Contains("ETY")) || (refnum.Contains("IBY")) || (refnum.Contains("PBY")) || (refnum.Contains("SAY")) || (refnum.Contains("SCY")) || (refnum.Contains("WMY"))|| (refnum.Contains("IBX")));
        }

        /// <summary>
        /// Gets flag indicate whether its Counting module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Counting module.
        /// </returns>
        internal static bool IsCountingModule(string refnum)
        {
            // Matches all counting references; they are painted with YellowBrush.
            return ((refnum.Contains("CCY")) || (refnum.Contains("CTY")));
        }

        /// <summary>
        /// Gets flag indicate whether its Discrete Cyan color module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Discrete Cyan color module.
        /// </returns>
        internal static bool IsDiscreteCyanColorModule(string refnum)
        {
            // Lists the DEY suffixes one by one, so the 16A references are excluded and fall
            // through to IsDiscretePinkColorModule. The bare "PAY" fragment matches both PAY
            // references.
            return ((refnum.Contains("DEY 08D2")) || (refnum.Contains("DEY 16D2")) || (refnum.Contains("DEY 16D3")) || (refnum.Contains("DEY 16FK")) || (refnum.Contains("DEY 32D2K")) || (refnum.Contains("DEY 32D3K")) || (refnum.Contains("DEY 64D2K")) || (refnum.Contains("PAY")));
        }

        /// <summary>
        /// Gets flag indicate whether its Discrete Red color module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Discrete Red color module.
        /// </returns>
        internal static bool IsDiscreteRedColorModule(string refnum)
        {
            // "DSY 08R5" matches both 08R5 and 08R5A but not 08R4D. GetBarBrushForDevice runs this
            // test before the blue one. The two share no catalog reference, so the order only
            // matters for a reference matching both.
            return ((refnum.Contains("DSY 08R5")) || (refnum.Contains("DSY 08S5")) || (refnum.Contains("DSY 16R5")) || (refnum.Contains("DSY 16S4")) || (refnum.Contains("DSY 16S5")));
        }

        /// <summary>
        /// Gets flag indicate whether its Discrete Blue color module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Discrete Blue color module.
        /// </returns>
        internal static bool IsDiscreteBlueColorModule(string refnum)
        {
            // "DSY 08T" and "DSY 16T" cover all 08T and 16T variants, such as 08T22 and 08T31.
            // 08R4D is listed explicitly because it fits neither prefix.
            return ((refnum.Contains("DSY 08T")) || (refnum.Contains("DSY 16T")) || (refnum.Contains("DSY 32T2K")) || (refnum.Contains("DSY 64T2K")) || (refnum.Contains("DSY 08R4D")));
        }

        /// <summary>
        /// Gets flag indicate whether its Discrete Cyan Blue mix color module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Discrete Cyan Blue 
        /// mix color module.
        /// </returns>
        internal static bool IsDiscreteCyanBlueMixedModule(string refnum)
        {
            // "DMY 28FK" does not occur inside "DMY 28RFK", because the R sits between 28 and FK,
            // so both are tested.
            return ((refnum.Contains("DMY 28FK")) || (refnum.Contains("DMY 28RFK")));
        }

        /// <summary>
        /// Gets flag indicate whether its Motion module which includes the 
        /// CAY module's.
        /// Note: When there are two CPU modules =>CPU + Motion (observed)
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating whether its Motion module.
        /// </returns>
        internal static bool IsMotionModule(string refnum)
        {
            // Broader than IsMotionSecondSlotModule: any CAY, CSY or CFY reference counts here and
            // is painted yellow, including single-slot ones like "TSX CFY 11".
            return ((refnum.Contains("CAY")) || (refnum.Contains("CSY")) || (refnum.Contains("CFY")));
        }

        /// <summary>
        /// Gets flag indicate whether its Motion module whether its 
        /// Remote module or a Safety module or a Weighing module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Motion module whether 
        /// its Remote module or a Safety module or a Weighing module.
        /// </returns>
        internal static bool IsRemoteSafetyWeighingModule(string refnum)
        {
            // Uses the bare "XPS" fragment, which is wider than IsXPSModule's "XPS-MC" and
            // "XPS-MF". It also matches the single weighing reference through "ISP Y101".
            return ((refnum.Contains("REY")) || (refnum.Contains("ISP Y101")) || (refnum.Contains("XPS")));
        }

        /// <summary>
        /// Gets flag indicate whether its Discrete Pink color module
        /// </summary> 
        /// <param name="refnum">
        /// String containing the reference number of the device.
        /// </param>
        /// <returns>
        /// <c>bool</c> containing the flag indicating its Discrete Pink color module.
        /// </returns>
        internal static bool IsDiscretePinkColorModule(string refnum)
        {
            // Covers 16A2 through 16A5. IsDiscreteCyanColorModule never matches these, so in
            // GetBarBrushForDevice they reach this last test.
            return (refnum.Contains("DEY 16A"));
        }

        /// <summary>
        /// Obtains information about bus,drop,rack,slot,subslot. 
        /// </summary> 
        /// <param name="bus">
        /// bus ;out parameter.
        /// </param>
        /// <param name="drop">
        /// drop ;out parameter.
        /// </param>
        /// <param name="rack">
        /// rack ;out parameter.
        /// </param>
        /// <param name="slot">
        /// slot ;out parameter.
        /// </param>
        /// <param name="subslot">
        /// subslot ;out parameter.
        /// </param>
        /// <param name="elementData">
        /// The <c>ILayoutElement</c> from which the above parameters need
        /// to be extracted from.
        /// </param>
        internal static void FindBusLevelInformation(out ushort bus, out ushort drop, out ushort rack, out ushort slot, out ushort subslot, ILayoutElement elementData)
        {
            // Locates elementData by walking ConfigData by index, taking the level as bus, the
            // group rack as drop, then the rack, then the element as slot. The indices only find
            // the element. The reported numbers come from the Address and Slot attributes on each
            // node.
            ILayoutData configData = DiagnosticsResource.ConfigData;

            int busTotalCount = configData.LayoutLevels.Count;
            // All outputs default to 0, which is what the caller gets when elementData is not in
            // the configuration or an attribute is absent. subslot is not assigned below, so it is
            // 0 on every path.
            bus = 0;
            drop = 0;
            rack = 0;
            slot = 0;
            subslot = 0;

            // The loops do not stop at the first match, so the whole configuration is scanned. If
            // the same instance appeared twice, the last position found would decide the outputs.
            for (int busLevel = 0; busLevel < busTotalCount; busLevel++)
            {
                int dropTotalCount = configData.LayoutLevels[busLevel].LayoutGroupRacks.Count;

                for (int dropLevel = 0; dropLevel < dropTotalCount; dropLevel++)
                {
                    int rackTotalCount = configData.LayoutLevels[busLevel].LayoutGroupRacks[dropLevel].LayoutRacks.Count;

                    for (int rackLevel = 0; rackLevel < rackTotalCount; rackLevel++)
                    {
                        int slotTotalCount = configData.LayoutLevels[busLevel].LayoutGroupRacks[dropLevel].LayoutRacks[rackLevel].LayoutElements.Count;

                        for (int slotLevel = 0; slotLevel < slotTotalCount; slotLevel++)
                        {
                            // Both operands are typed as the interface, so == is reference
                            // equality: elementData must be the very object held in ConfigData,
                            // not an equal copy.
                            if (configData.LayoutLevels[busLevel].LayoutGroupRacks[dropLevel].LayoutRacks[rackLevel].LayoutElements[slotLevel] == elementData)
                            {
                                // Find the Bus,Drop,Rack,Slot with the Subscribing device.
                                string resultData = DiagnosticsResource.IsAttributePresent(configData.LayoutLevels[busLevel].NodeInfo, DiagnosticsAttribute.Address);

                                // IsAttributePresent yields null when the node has no Address
                                // attribute, which leaves bus at 0. ushort.Parse throws
                                // FormatException for non-numeric text and OverflowException for
                                // values outside 0 to 65535, such as "-1" or "70000".
                                if (resultData != null)
                                {
                                    bus = ushort.Parse(resultData);
                                }

                                // Same pattern one level down: the group rack's Address attribute
                                // becomes drop, or drop stays 0.
                                resultData = DiagnosticsResource.IsAttributePresent(configData.LayoutLevels[busLevel].LayoutGroupRacks[dropLevel].NodeInfo, DiagnosticsAttribute.Address);

                                if (resultData != null)
                                {
                                    drop = ushort.Parse(resultData);
                                }

                                // The rack node's Address attribute becomes rack under the same
                                // parsing rules.
                                resultData = DiagnosticsResource.IsAttributePresent(configData.LayoutLevels[busLevel].LayoutGroupRacks[dropLevel].LayoutRacks[rackLevel].NodeInfo, DiagnosticsAttribute.Address);

                                if (resultData != null)
                                {
                                    rack = ushort.Parse(resultData);
                                }

                                // The slot number comes from the element's own Slot attribute
                                // rather than from an Address attribute.
                                resultData = DiagnosticsResource.IsAttributePresent(configData.LayoutLevels[busLevel].LayoutGroupRacks[dropLevel].LayoutRacks[rackLevel].LayoutElements[slotLevel].NodeInfo, DiagnosticsAttribute.Slot);

                                if (resultData != null)
                                {
                                    // "-1" is mapped to slot 0 without parsing, because
                                    // ushort.Parse would throw OverflowException on it. No
                                    // two-slot shift is applied in this case.
                                    if (resultData == "-1")
                                    {
                                        slot = 0;
                                    }
                                    else
                                    {
                                        slot = ushort.Parse(resultData);
                                        // Reads the reference under the literal key "Ref", the
                                        // same name that DiagnosticsAttribute.Ref.ToString()
                                        // produces in IsFIPIOGeneric.
                                        string refnum = elementData.NodeInfo["Ref"];

                                        // Second-slot motion modules and safety modules report one
                                        // slot higher: a configured Slot of "3" on "TSX CSY 84"
                                        // gives slot 4. The ushort cast wraps, so a parsed 65535
                                        // would become 0.
                                        if (IsMotionSecondSlotModule(refnum) || IsXPSModule(refnum))
                                        {
                                            slot = (ushort)(slot + 1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads result.Value by position and ignores the keys. Index 1 holds the presence flag, 2
        /// and 3 the detected name and reference, and 5 and 6 the configured name and reference.
        /// Index 0, index 4 and result.Key are not read. The list therefore needs at least seven
        /// entries when presence is true and two when it is false; otherwise the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static bool IsStatusPageValid(KeyValuePair<object, List<KeyValuePair<string, string>>> result, ILayoutElement elementData, string rackNumber)
        {
            // The lock spans the parsing and the popup calls, so concurrent calls cannot
            // interleave their close-and-open sequences. The lock is released before the final
            // return.
            lock (Obj)
            {
                KeyValuePair<string, string> kvpair = result.Value[1];
                // bool.Parse accepts "True" or "False" in any letter case, with surrounding
                // whitespace. It throws FormatException for anything else, including "1" or an
                // empty string, and ArgumentNullException for null.
                bool presence = bool.Parse(kvpair.Value);

                if (presence)
                {
                    KeyValuePair<string, string> kvpairDetectModName = result.Value[2];
                    var detectModName = kvpairDetectModName.Value;
                    KeyValuePair<string, string> kvpairDetectModRef = result.Value[3];
                    var detectModRef = kvpairDetectModRef.Value;
                    KeyValuePair<string, string> kvpairConfigModName = result.Value[5];
                    var configModName = kvpairConfigModName.Value;
                    var configModRef = result.Value[6].Value;

                    // Name and reference must both match with exact ordinal equality. For example,
                    // detected "TSX DEY 16D2" against configured "TSX DEY 16D3" fails and opens
                    // the different-module popup.
                    if (!((detectModName == configModName) && (detectModRef == configModRef)))
                    {
                        // The current status page is closed first, with null sender and arguments.
                        // The replacement page is then created, attached to the virtual canvas
                        // with SetParent, and only after that shown as a popup; false is returned
                        // once it is shown.
                        StatusPageCreator.CloseButtonClick(null, null);
                        IStatusPage modulePresence = new ModulePresenceStatusPage(elementData, rackNumber, LanguageSpecificResourceLoader.Dictionary["Detected_Module_is_diffrent_from_the_one_configured_in_this_position"].ToString(), false);
                        modulePresence.SetParent(ModuleUnit.VirtualCan.MyVirtualCanvas);
                        StatusPageCreator.ChangeToPopUpScreen(modulePresence);
                        return false;
                    }
                }
                else
                {
                    // A false presence flag takes the same close, attach and show sequence, using
                    // the Module_is_missing resource text instead.
                    StatusPageCreator.CloseButtonClick(null, null);
                    IStatusPage module = new ModulePresenceStatusPage(elementData, rackNumber, LanguageSpecificResourceLoader.Dictionary["Module_is_missing"].ToString(), false);
                    module.SetParent(ModuleUnit.VirtualCan.MyVirtualCanvas);
                    StatusPageCreator.ChangeToPopUpScreen(module);
                    return false;
                }
            }

            // Reached only when the module is present and both detected fields equal the
            // configured ones; no page is opened or closed in that case.
            return true;
        }

        /// <summary>
        /// Gets the resource information specific to Premium
        /// </summary>
        /// <param name="resourceKey">The resource key.</param>
        public static string GetPremiumResourceInformation(string resourceKey)
        {
            // Contains is checked first, so an unknown key returns null instead of reaching the
            // indexer and ToString. This is the only LanguageSpecificResourceLoader lookup in the
            // class that checks the key before indexing.
            if (!LanguageSpecificResourceLoader.Dictionary.Contains(resourceKey))
            {
                return null;
            }

            return LanguageSpecificResourceLoader.Dictionary[resourceKey].ToString();
        }
    }
}

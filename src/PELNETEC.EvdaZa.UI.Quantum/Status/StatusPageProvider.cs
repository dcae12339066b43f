/*
 * Picks the status page for one layout element of a diagnostics UI by testing substrings of the
 * element's "Ref" value, and, for network modules, by comparing the element's HOST attribute with
 * the source module IP held in GlobalStatusInfo. GetStatusPage runs the family tests in a fixed
 * order, and the first one that matches decides the page type. The NOC and NOE tests share
 * GetExpectedSourceIP and IsLocalNOC, which scans every element in DiagnosticsResource.ConfigData.
 * Callers get the one shared instance through GetInstance.
 */
using System.Linq;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UIAbstraction;
using System;

namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
    public class StatusPageProvider : IStatusPageProvider
    {
        /// <summary>
        /// Shared instance; it stays null until the first GetInstance call creates it.
        /// </summary>
        private static StatusPageProvider _statusPageProvider;

        public static StatusPageProvider GetInstance()
        {
            if (_statusPageProvider == null)
            {
                _statusPageProvider = new StatusPageProvider();
            }

            return _statusPageProvider;

        }
        /// <summary>
        /// Private, so GetInstance is the only way to obtain an instance.
        /// </summary>
        private StatusPageProvider()
        {

        }

        #region IStatusPageProvider Members
        /// <summary>
        /// Returns null when a status page is already open, when no family test matches, or when a
        /// matched family fails its inner check.
        /// </summary>
        public IStatusPage GetStatusPage(ILayoutElement elementData, string rackNumber, bool status, bool isEthPage, bool iscanopen, System.Windows.Controls.TextBlock modulestatustxtbox, bool isPCMCIA = false,bool isTerminalPort=false,bool isFIPIO=false)
        {
            IStatusPage page = null;
            // While StatusPageCreator reports an open page, no new page is built and null is
            // returned.
            if (!UI.Common.Status.StatusPageCreator.IsOpened)
            {
                string refnum = ((ILayoutDataInfoManupulator)elementData).NodeInfo["Ref"];

                // Tests use Contains, so the first family whose substring appears anywhere in Ref
                // wins; CPU is tested before every other family.
                if (refnum.Contains("CPU"))
                {
                    // For a CPU, isEthPage selects the NOE page, which shows the CPU's Ethernet
                    // status.
                    if (!isEthPage)
                        page= new CPUStatusPage(elementData, rackNumber, status);
                    else
                        page =new NOEStatusPage(elementData, rackNumber);
                }
                else if (refnum.Contains("CRP"))
                    page = new CRPStatusPage(elementData, rackNumber, modulestatustxtbox);
                else if (IsAnalogModule(refnum))
                    page = new AnalogStatusPage(elementData, rackNumber);
                else if (IsNewNOC(refnum, elementData))
                    page =new NOCStatusPage(elementData, rackNumber);
                else if (IsNOE(refnum, elementData))
                    page =new NOEStatusPage(elementData, rackNumber);
                else if (IsCRAS908(refnum, elementData))
                    page =new CRAS908tatusPage(elementData, rackNumber);
                else if (IsCRA(refnum, modulestatustxtbox))
                {
                    // A CRA with no IO groups gets no page, so the method returns null.
                    if (elementData.IOGroups.Count > 0)
                        page = new CRAStatusPage(elementData, rackNumber, modulestatustxtbox);
                }
                else if (IsDiscreteModule(refnum))
                    page = new DigitalStatusPage(elementData, rackNumber);
                else if (IsExpertModule(refnum))
                {
                    if (elementData.IOGroups != null)
                    {
                        if (IsExpertDiscreteModule(elementData))
                        {
                            page = new DigitalStatusPage(elementData, rackNumber);
                        }
                        else if (IsExpertAnalogModule(elementData))
                        {
                            page = new AnalogStatusPage(elementData, rackNumber);
                        }
                    }
                }
            }

            return page;
        }
        #endregion


        /// <summary>
        /// Requires the exact text "CRA 93" with the space; it is tested before IsCRA.
        /// </summary>
        private static bool IsCRAS908(string refnum, ILayoutElement elementData)
        {
            if (refnum.Contains("CRA 93"))
                return true;
            else
                return false;
        }
        public bool IsNOE(string refnum, ILayoutElement elementData)
        {
            // NOC is not in this list, because NOC refs are already taken by IsNewNOC earlier in
            // GetStatusPage.
            if (refnum.Contains("NOE") || refnum.Contains("NOM") || refnum.Contains("NWM") || refnum.Contains("NOG"))
            {
                string ipaddress = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)elementData).NodeInfo, DiagnosticsAttribute.HOST);

                // A null HOST value sends the decision to IsLocalNOC.
                if (ipaddress != null)
                {
                    // On the primary PLC, HOST must equal SourceModuleIP exactly.
                    if (!GlobalStatusInfo.IsSecondaryPLC)
                    {
                        if (ipaddress == GlobalStatusInfo.SourceModuleIP)
                            return true;
                        else
                            return false;
                    }
                    else
                    {
                        // On the secondary PLC, the expected address is SourceModuleIP with its
                        // last dot-separated part reduced by one (a last part of 11 becomes 10),
                        // the same value GetExpectedSourceIP builds. int.Parse throws if that part
                        // is not an integer, and a last part of 0 becomes -1.
                        string[] splitted = GlobalStatusInfo.SourceModuleIP.Split('.');
                        string fourth = splitted[splitted.Length - 1];
                        int no = int.Parse(fourth);
                        no--;
                        splitted[splitted.Length - 1] = no.ToString();
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        for (int i = 0; i < splitted.Length; i++)
                        {
                            sb.Append(splitted[i]);
                            if (i != splitted.Length - 1)
                                sb.Append(".");
                        }
                        if (ipaddress == sb.ToString())
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                }
                else
                {
                    // With no HOST, the element counts only if no other network module in the
                    // layout is the source.
                    return IsLocalNOC(elementData);
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Returns false as soon as any other NOC-family element in the whole layout has no HOST or
        /// has the expected source IP, and true only if none does. The element passed in is skipped
        /// so that it cannot rule itself out.
        /// </summary>
        private static bool IsLocalNOC(ILayoutElement elementData)
        {
            // Walks levels, rack groups, racks and elements, and stops at the first element that
            // rules the candidate out.
            foreach (ILayoutLevel level in DiagnosticsResource.ConfigData.LayoutLevels)
            {
                foreach (ILayoutRackGroup rackgroup in level.LayoutGroupRacks)
                {
                    foreach (ILayoutRack rack in rackgroup.LayoutRacks)
                    {
                        foreach (ILayoutElement element in rack.LayoutElements)
                        {
                            // The comparison is by reference, so only the very object passed in is
                            // skipped; IsNOC covers NOE, NOM, NWM and NOG refs as well as NOC.
                            if (IsNOC(((ILayoutDataInfoManupulator)element).NodeInfo["Ref"]) && element != elementData)
                            {
                                string ip = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)element).NodeInfo, DiagnosticsAttribute.HOST);
                                // Another network module without a HOST is treated as a possible
                                // source, so the candidate is rejected.
                                if (string.IsNullOrEmpty(ip))
                                {
                                    return false;
                                }
                                else
                                {
                                    if (ip == GetExpectedSourceIP())
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Also reached when the layout holds no other network module at all.
            return true;
        }

        /// <summary>
        /// Primary PLC: SourceModuleIP unchanged. Secondary PLC: the last part is reduced by one
        /// and the parts are rejoined with dots.
        /// </summary>
        private static string GetExpectedSourceIP()
        {
            if (!GlobalStatusInfo.IsSecondaryPLC)
                return GlobalStatusInfo.SourceModuleIP;
            string[] splitted = GlobalStatusInfo.SourceModuleIP.Split('.');
            int no = int.Parse(splitted[splitted.Length - 1]);
            no--;
            splitted[splitted.Length - 1] = no.ToString();
            return string.Join(".", splitted);
        }

        private static bool IsNOC(string refnum)
        {
            // This list is wider than the one in IsNOE because it also includes NOC.
            if (refnum.Contains("NOC") || refnum.Contains("NOE") || refnum.Contains("NOM") || refnum.Contains("NWM") || refnum.Contains("NOG"))
                return true;
            else
                return false;
        }
        public bool IsCRA(string refnum, System.Windows.Controls.TextBlock modulestatustxtbox)
        {
            if (refnum.Contains("CRA"))
            {
                // Any "93" in the ref rejects it, not only the "CRA 93" text that IsCRAS908
                // accepts.
                if (!refnum.Contains("93"))
                    return true;
            }
            return false;
        }
        public bool IsAnalogModule(string refnum)
        {
            // Analog families are recognised by these substrings; they are tested before NOC, NOE
            // and CRA in GetStatusPage.
            if (refnum.Contains("ACI") || refnum.Contains("ACO") || refnum.Contains("AII") || refnum.Contains("AIO") || refnum.Contains("AMM") || refnum.Contains("ARI") || refnum.Contains("ATI") || refnum.Contains("AVI") || refnum.Contains("AVO") || refnum.Contains("ANA") || refnum.Contains("EHC"))
                return true;
            else
                return false;
        }
        public bool IsDiscreteModule(string refnum)
        {
            // Discrete families; this test runs only after every network and CRA test has failed.
            if (refnum.Contains("DAI") || refnum.Contains("DAM") || refnum.Contains("DAO") || refnum.Contains("DDI") || refnum.Contains("DDM") || refnum.Contains("DDO") || refnum.Contains("DII") || refnum.Contains("DIO") || refnum.Contains("DRA") || refnum.Contains("DRC") || refnum.Contains("DSI") || refnum.Contains("DVO"))
                return true;
            else
                return false;
        }
        public bool IsExpertModule(string refnum)
        {
            // Expert modules are not typed by Ref; their IO groups decide between the digital and
            // analog pages.
            if (refnum.Contains("DCF") || refnum.Contains("ERT") || refnum.Contains("ESI") || refnum.Contains("HLI") || refnum.Contains("XCP"))
                return true;
            else
                return false;
        }
        //Checking of Expert module is Discrete
        private static bool IsExpertDiscreteModule(ILayoutElement elementData)
        {
            // The Id must equal "%I" or "%M" exactly, so "%IW" and "%MW" groups do not match here.
            ILayoutIOGroup ioGroup = elementData.IOGroups.FirstOrDefault(iogroup => DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)iogroup).NodeInfo, DiagnosticsAttribute.Id) == "%I" || DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)iogroup).NodeInfo, DiagnosticsAttribute.Id) == "%M");
            if (ioGroup != null)
                return true;
            else
                return false;
        }

        //Checking of Expert module is Analog
        private static bool IsExpertAnalogModule(ILayoutElement elementData)
        {
            // Matches groups whose Id is exactly "%IW" or "%MW"; it is reached only when no
            // discrete group exists.
            ILayoutIOGroup ioGroup = elementData.IOGroups.FirstOrDefault(iogroup => DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)iogroup).NodeInfo, DiagnosticsAttribute.Id) == "%IW" || DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)iogroup).NodeInfo, DiagnosticsAttribute.Id) == "%MW");
            if (ioGroup != null)
                return true;
            else
                return false;
        }
        //Checking of NOC
        private static bool IsNewNOC(string refnum, ILayoutElement element)
        {
            // A NOC matches when its own HOST equals the expected source IP. Otherwise it is
            // accepted only if no other network module in the layout is the source.
            if (refnum.Contains("NOC"))
            {
                string metaHost = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)element).NodeInfo, DiagnosticsAttribute.HOST);

                // A missing or empty HOST skips the direct match and falls through to the
                // layout-wide check.
                if (!string.IsNullOrEmpty(metaHost) && metaHost == GetExpectedSourceIP())
                {
                    return true;
                }
                else
                {
                    return IsLocalNOC(element);
                }
            }
            else
            {
                return false;
            }
        }
    }
}

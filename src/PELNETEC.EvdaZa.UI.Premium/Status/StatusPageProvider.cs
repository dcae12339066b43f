using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UIAbstraction;
using ASIPage = PELNETEC.EvdaZa.UI.M340.Status.ASIPage;

namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    /// <summary>
    /// Class to provide instance of the required status page
    /// </summary>
    public class StatusPageProvider : IStatusPageProvider
    {
        #region Private Variables

        /// <summary>
        /// defining the instance of StatusPageProvider singleton class
        /// </summary>
        private static StatusPageProvider _statusPageProvider;

        #endregion Private Variables

        #region Public functions

        /// <summary>
        /// Gets the singleton instance of our class
        /// </summary>
        /// <returns>Returns the instance of a StatusPageProvider</returns>
        public static StatusPageProvider GetInstance()
        {
            // Lazy creation with no lock, so this relies on being called from the UI thread only;
            // two threads could each build an instance.
            return _statusPageProvider ?? (_statusPageProvider = new StatusPageProvider());
        }

        #endregion Public functions

        #region Private constructor

        /// <summary>
        /// constructor to build StatusPageProvider
        /// </summary>
        private StatusPageProvider()
        {
        }

        #endregion Private constructor

        #region IStatusProvide method

        /// <summary>
        /// Method defined in IStatusPageProvider.
        /// This method determines the StatusPage to be returned
        /// based on the module reference.
        /// </summary>
        /// <param name="elementData">elementData object</param>
        /// <param name="rackNumber">rack number</param>
        /// <param name="status">true indicates that the element is healthy, false indictates that 
        /// particular element is down</param>
        /// <param name="isEthernet">set to true if Ethernet module</param>
        /// <param name="isCanOpen">set to true if CANOpen module</param>
        /// <param name="isPCMCIA">set to true if PCMCIA module</param>
        /// <param name="isTerminalPort">true indicates that the element is a terminalport module</param>
        /// <param name="isFIPIO">set to true if Fip io agent</param>
        /// <returns>Returns IStatusPage</returns>
        public IStatusPage GetStatusPage(ILayoutElement elementData, string rackNumber, bool status, bool isEthernet, bool isCanOpen, TextBlock modulestatustxtbox, bool isPCMCIA = false, bool isTerminalPort = false, bool isFIPIO = false)
        {
            // Stays null when a page is already open or no rule matches, so callers must handle a
            // null result.
            IStatusPage statusPageHandler = null;
            // Only one status page may be open at a time; while one is open, every click returns
            // null.
            if (!StatusPageCreator.IsOpened)
            {
                // Reading the indexer with "Ref" assumes every element carries a reference.
                var deviceReference = elementData.NodeInfo["Ref"];
                // Processor references are tested first, so a processor's own ports are routed by
                // the flags below rather than by the module-family checks.
                if (deviceReference.Contains("TSX H57") 
                    || deviceReference.Contains("TSX P57")
                    || deviceReference.Contains("TSX PCI57"))
                {
                    
                    // Flag order decides the page when several are true: Ethernet wins over
                    // PCMCIA, then FIPIO, then terminal port, and the CPU page is the fallback.
                    // isCanOpen is not consulted.
                    if (isEthernet)
                        statusPageHandler = new NOEStatusPage(elementData, rackNumber, true);
                    else if (isPCMCIA)
                        statusPageHandler = new PCMCIAStatusPage(elementData, rackNumber, false);
                    else if (isFIPIO)
                        statusPageHandler = new FIPIOStatusPage(elementData, rackNumber);
                    else if (isTerminalPort)
                        statusPageHandler = new PCMCIAStatusPage(elementData, rackNumber, true);
                    else
                        statusPageHandler = new CPUStatusPage(elementData, rackNumber);

                }
                else if (IsNOC(deviceReference, elementData))
                {
                    // false marks a rack network module, as opposed to the processor's built-in
                    // Ethernet port handled above.
                    statusPageHandler = new NOEStatusPage(elementData, rackNumber, false);
                }
                else if (IsDiscreteModule(deviceReference))
                {
                    statusPageHandler = new DigitalStatusPage(elementData, rackNumber);
                }
                else if (IsAnalogModule(deviceReference))
                {
                    statusPageHandler = new AnalogStatusPage(elementData, rackNumber);
                }
                else if (IsCounterModule(deviceReference))
                {
                    statusPageHandler = new CountingStatusPage(elementData, rackNumber);
                }
                else if (IsASIModule(deviceReference))
                {
                    statusPageHandler = new ASIPage(elementData, rackNumber);
                }
                else if (DeviceRef.DeviceReference.IsFIPIOAnalog(deviceReference))
                {
                    statusPageHandler = new FIPIOAnalogStatusPage(elementData, rackNumber);
                }
                else if (DeviceRef.DeviceReference.IsFIPIODigital(deviceReference))
                {
                    statusPageHandler = new FIPIODigitalStatusPage(elementData, rackNumber);
                }
                else if (DeviceRef.DeviceReference.IsFIPIOGeneric(deviceReference))
                {
                    statusPageHandler = new GenericBannerStatusPage(elementData, rackNumber, true);
                }
                else
                {
                    // Fallback for unrecognised references: a generic page is shown only when some
                    // IO group has type "T_GEN_MOD"; otherwise the result is null.
                    if ((elementData.IOGroups != null) && elementData.IOGroups.Count > 0)
                    {
                        // The attribute name is lower-cased before the lookup, so the NodeInfo
                        // keys are expected in lower case.
                        ILayoutIOGroup profileIOGroup = elementData.IOGroups.FirstOrDefault(t =>
                                                                                           t.NodeInfo[DiagnosticsAttribute.nodeinfo_type.ToString().ToLower()] ==
                                                                                           "T_GEN_MOD");
                        if (profileIOGroup != null)
                        {
                            statusPageHandler = new GenericBannerStatusPage(elementData, rackNumber, false);
                        }
                    }
                }
            }
            return statusPageHandler;
        }

        /// <summary>
        /// To check if the module is a counter module
        /// </summary>
        /// <param name="refnum">module reference</param>
        private static bool IsCounterModule(string refnum)
        {
            // Only the "TSX CTY 2A" family counts; other counter references fall through to the
            // generic check.
            return refnum.Contains("TSX CTY 2A");
        }
        /// <summary>
        /// To check if the module is a NOC module
        /// </summary>
        /// <param name="refnum">module reference</param>
        /// <param name="elementData">layoutdata</param>
        public bool IsNOC(string refnum, ILayoutElement elementData)
        {
            // elementData is not used; the decision rests on the reference text alone.
            return refnum.Contains("TSX ETY 4103")
                || refnum.Contains("TSX ETY 5103")
                || refnum.Contains("WMY")
                || refnum.Contains("TSX ETY 110");
        }

        /// <summary>
        /// To check if the module is a analog module
        /// </summary>
        /// <param name="refnum">module reference</param>
        public bool IsAnalogModule(string refnum)
        {
            return refnum.Contains("AEY") || refnum.Contains("ASY");
        }

        /// <summary>
        /// To check if the module is a discret module
        /// </summary>
        /// <param name="refnum">module reference</param>
        public bool IsDiscreteModule(string refnum)
        {
            // Substring match anywhere in the reference; "PAY" also routes to the discrete page.
            return refnum.Contains("DEY") || refnum.Contains("DMY") || refnum.Contains("DSY") || refnum.Contains("PAY");
        }

        /// <summary>
        /// To check if the module is an ASI module
        /// </summary>
        /// <param name="refnum">module reference</param>
        public bool IsASIModule(string refnum)
        {
            return refnum.Contains("SAY");
        }

        #endregion IStatusProvide method
    }
}

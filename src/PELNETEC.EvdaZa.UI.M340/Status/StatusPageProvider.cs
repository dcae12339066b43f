/*
 * Chooses which status page to build for a right-clicked M340 rack element, through one shared
 * provider instance. GetStatusPage builds nothing while StatusPageCreator.IsOpened is set.
 * Otherwise it first checks for a single fixed-module IO group, then tests substrings of the
 * element's "Ref" node-info value against each module family in a fixed order, where the first
 * family that matches wins. For most families it also reads the element's IO groups through
 * DiagnosticsResource.IsAttributePresent, and it returns null when the expected groups or their
 * MODULE_STATUS values are absent. The private Is… helpers are plain string or count tests with no
 * shared state.
 */
namespace PELNETEC.EvdaZa.UI.M340.Status
{
    using System.Linq;

    using PELNETEC.EvdaZa.Common;
    using PELNETEC.EvdaZa.DataAbstraction;
    using PELNETEC.EvdaZa.UI.Common.Status;
    using PELNETEC.EvdaZa.UIAbstraction;

    /// <summary>
    /// Provides <see cref="IStatusPage"/> implementation for M340 stations
    /// </summary>
    public class StatusPageProvider : IStatusPageProvider
    {
        #region Private Members
        /// <summary>
        /// A singleton instance of <see cref="StatusPageProvider"/>
        /// </summary>
        private static StatusPageProvider _statusPageProvider;
        #endregion

        /// <summary>
        /// Prevents a default instance of the <see cref="StatusPageProvider"/> class from being created
        /// </summary>
        private StatusPageProvider()
        {
        }

        #region Interface Methods
        /// <summary>
        /// Returns an instance of <see cref="StatusPageProvider"/>
        /// </summary>
        /// <returns>the instance <see cref="StatusPageProvider"/> type </returns>
        public static StatusPageProvider GetInstance()
        {
            // The instance is created on the first call and the same one is returned on every
            // later call.
            return _statusPageProvider ?? (_statusPageProvider = new StatusPageProvider());
        }

        /// <summary>
        /// Gets the instance of <see cref="IStatusPage"/>
        /// </summary>
        /// <param name="elementData">The <see cref="ILayoutElement"/> had right clicked</param>
        /// <param name="rackNumber">The rack number</param>
        /// <param name="status">Specifies whether the status of the module is true or false.</param>
        /// <returns>An instance of status page</returns>
        public IStatusPage GetStatusPage(ILayoutElement elementData, string rackNumber, bool status, bool isEthernet, bool isCanOpen, System.Windows.Controls.TextBlock modulestatustxtbox, bool isPCMCIA = false, bool isTerminalPort = false, bool isFIPIO = false)
        {
            // Stays null when no branch below assigns it, so the caller gets null for an open
            // page, an unmatched reference or a failed check.
            IStatusPage statusPage = null;
            // While StatusPageCreator.IsOpened is true, all selection is skipped and null is
            // returned.
            if (!StatusPageCreator.IsOpened)
            {
                // Checked before the reference tests, so an element with a single fixed-module IO
                // group always gets GenericBanner, whatever its "Ref" says.
                if (this.IsGeneric(elementData))
                {
                    statusPage = new GenericBanner(elementData, rackNumber);
                }
                else
                {
                    // The element must implement ILayoutDataInfoManupulator or the cast throws. A
                    // null "Ref" value would throw at the Contains calls below.
                    string currentAssemblyReference = ((ILayoutDataInfoManupulator)elementData).NodeInfo["Ref"];

                    // The CPU-type references are tested before the other families, and isCanOpen
                    // takes priority over isEthernet, so with both flags set only the CANopen path
                    // runs.
                    if (currentAssemblyReference.Contains("BMX P34") || currentAssemblyReference.Contains("BMX PRA"))
                    {
                        //// Check for CANOpen
                        if (isCanOpen)
                        {
                            // For each IO group whose assembly reference is "PLC_CANOPEN_STATE",
                            // this yields that group's STATUS1 attribute value. Groups with a
                            // missing or empty assembly reference are dropped.
                            var canOpenStatusTypes = elementData.IOGroups.Select((iLayoutIOGroup) => new { iLayoutIOGroup, val = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)iLayoutIOGroup).NodeInfo, DiagnosticsAttribute.ASSEMBLYREFERENCE) })
                                                .Where(e => !string.IsNullOrEmpty(e.val) && e.val.Equals("PLC_CANOPEN_STATE"))
                                                .Select(e => DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)e.iLayoutIOGroup).NodeInfo, DiagnosticsAttribute.STATUS1));

                            // Both recognised status types build the same page type. When several
                            // groups match, the last match replaces earlier pages. If none match,
                            // statusPage stays null, with no fallback to the CPU page.
                            foreach (var statusType in canOpenStatusTypes)
                            {
                                if (!string.IsNullOrEmpty(statusType) && statusType == "T_COM_CO_BMX_EXPERT_IW")
                                {
                                    statusPage = new CanOpenStatusPage(elementData, rackNumber);
                                }
                                else if (!string.IsNullOrEmpty(statusType) && statusType == "T_COM_CO_BMX_IW")
                                {
                                    statusPage = new CanOpenStatusPage(elementData, rackNumber);
                                }
                            }
                        }
                        //// Check for Ethernet
                        else if (isEthernet)
                        {
                            // A CPU reference with isEthernet set uses the NOE page with true as
                            // its third argument, the same value the NOE branch uses when no IP
                            // match is found.
                            statusPage = new NOEStatusPage(elementData, rackNumber, true);
                        }
                        else
                        {
                            // A CPU reference with neither flag set falls back to the CPU page.
                            statusPage = new CPUStatusPage(elementData, rackNumber);
                        }
                    }
                    else if (this.IsNOC(currentAssemblyReference, elementData))
                    {
                        //// Separate Ethernet diagnostics for remote and local racks
                        string port = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)elementData).NodeInfo, DiagnosticsAttribute.DETAILROW);
                        // The DETAILROW attribute is passed as the port value. A null or empty
                        // value goes straight to the true variant.
                        if (!string.IsNullOrEmpty(port))
                        {
                            // Only a non-empty port for which
                            // GlobalStatusInfo.IsIPAddressMatchElementIP returns true gets false
                            // as the third argument. For example, a DETAILROW that fails the match
                            // builds the page with true.
                            if (GlobalStatusInfo.IsIPAddressMatchElementIP(port))
                            {
                                statusPage = new NOEStatusPage(elementData, rackNumber, false);
                            }
                            else
                            {
                                statusPage = new NOEStatusPage(elementData, rackNumber, true);
                            }
                        }
                        else
                        {
                            statusPage = new NOEStatusPage(elementData, rackNumber, true);
                        }
                    }
                    else if (this.IsDiscreteModule(currentAssemblyReference))
                    {
                        // Collects the IO groups typed as discrete input or discrete output,
                        // "T_DIS_IN" or "T_DIS_OUT".
                        var ioGroupAssemblyReferences = elementData.IOGroups.Where(t => DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)t).NodeInfo, DiagnosticsAttribute.ASSEMBLYREFERENCE) == "T_DIS_IN" || DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)t).NodeInfo, DiagnosticsAttribute.ASSEMBLYREFERENCE) == "T_DIS_OUT");

                        // A discrete module with none of these groups gets no page.
                        if (ioGroupAssemblyReferences.Count() > 0)
                        {
                            // All matching groups must carry a MODULE_STATUS attribute. A single
                            // group without one rejects the whole module.
                            if (ioGroupAssemblyReferences.Any(layoutIOGroup => DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)layoutIOGroup).NodeInfo, DiagnosticsAttribute.MODULE_STATUS) == null))
                            {
                                 return null;
                            }
                        }
                        else
                        {
                            return null;
                        }

                        // Reached only when at least one discrete group exists and every one of
                        // them has MODULE_STATUS.
                        statusPage = new DigitalStatusPage(elementData, rackNumber);
                    }
                    else if (this.IsAnalogModule(currentAssemblyReference))
                    {
                        // Only the first IO group with assembly reference "T_ANA_BMX" is examined.
                        // Any later ones are ignored.
                        var ioGroupAssemblyReferences = elementData.IOGroups.FirstOrDefault(t => DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)t).NodeInfo, DiagnosticsAttribute.ASSEMBLYREFERENCE) == "T_ANA_BMX");

                        if (ioGroupAssemblyReferences != null)
                        {
                            // When MODULE_STATUS is null here, statusPage stays null and the final
                            // return gives null, the same result as the explicit return below.
                            if (DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ioGroupAssemblyReferences).NodeInfo, DiagnosticsAttribute.MODULE_STATUS) != null)
                            {
                                statusPage = new AnalogStatusPage(elementData, rackNumber);
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else if (this.IsMotionOrCounterModule(currentAssemblyReference))
                    {
                        // Same rule as the discrete branch, applied to counter or pulse-output
                        // groups, "T_CPT_BMX" or "T_PTO_BMX".
                        var ioGroupAssemblyReferences = elementData.IOGroups.Where(t => DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)t).NodeInfo, DiagnosticsAttribute.ASSEMBLYREFERENCE) == "T_CPT_BMX" || DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)t).NodeInfo, DiagnosticsAttribute.ASSEMBLYREFERENCE) == "T_PTO_BMX");

                        if (ioGroupAssemblyReferences.Count() > 0)
                        {
                            if (ioGroupAssemblyReferences.Any(layoutIOGroup => DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)layoutIOGroup).NodeInfo, DiagnosticsAttribute.MODULE_STATUS) == null))
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }

                        // Motion and counter modules share the generic status page rather than a
                        // family-specific one.
                        statusPage = new GenericStatusPage(elementData, rackNumber);
                    }
                    else if (this.IsASIModule(currentAssemblyReference))
                    {
                        // ASI modules get their page with no IO group or MODULE_STATUS check.
                        statusPage = new ASIPage(elementData, rackNumber);
                    }
                }
            }

            // A reference that matches no family also lands here with null.
            return statusPage;
        }

        #endregion

        /// <summary>
        /// Is this element generic element?
        /// </summary>
        /// <param name="elementData">Current element data</param>
        /// <returns>Returns true if the single IO group is a fixed module else False</returns>
        private bool IsGeneric(ILayoutElement elementData)
        {
            // Zero or two or more IO groups always give false. Only the single-group case is
            // inspected.
            int iOGroupCount = elementData.IOGroups.Count;

            if (iOGroupCount == 1)
            {
                ILayoutIOGroup layoutIOGroup = elementData.IOGroups[0];
                string assemblyReference = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)layoutIOGroup).NodeInfo, DiagnosticsAttribute.ASSEMBLYREFERENCE);

                // The comparison is case-insensitive under the current culture against the text of
                // DiagnosticsAttribute.FIXED_MODULES. A missing attribute, which is null, gives
                // false.
                if (assemblyReference != null && assemblyReference.Equals(DiagnosticsAttribute.FIXED_MODULES.ToString(), System.StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Is this element NOC element?
        /// </summary>
        /// <param name="refnum">Element reference number</param>
        /// /// <param name="elementData">Complete data about the element</param>
        /// <returns>Returns true if yes else False</returns>
        private bool IsNOC(string refnum, ILayoutElement elementData)
        {
            // The decision rests on the reference text alone, and elementData is not read.
            return refnum.Contains("NOE");
        }

        /// <summary>
        /// Is this element Analog element?
        /// </summary>
        /// <param name="refnum">Element reference number</param>
        /// <returns>Returns true if yes else False</returns>
        private bool IsAnalogModule(string refnum)
        {
            // Any of these substrings anywhere in the reference matches. Because the discrete and
            // CPU tests run first in GetStatusPage, a reference containing both a discrete and an
            // analog code is treated as discrete.
            return refnum.Contains("AMI") || refnum.Contains("AMM") || refnum.Contains("AMO") || refnum.Contains("ART") || refnum.Contains("ANA");
        }

        /// <summary>
        /// Is this element Discrete element?
        /// </summary>
        /// <param name="refnum">Element reference number</param>
        /// <returns>Returns true if yes else False</returns>
        private bool IsDiscreteModule(string refnum)
        {
            // For example, a reference such as "BMX DDI 1602" has no "BMX P34", "BMX PRA" or "NOE"
            // in it, so it reaches this test and matches on "DDI".
            return refnum.Contains("DAI") || refnum.Contains("DAO") || refnum.Contains("DDI") || refnum.Contains("DDM") || refnum.Contains("DDO") || refnum.Contains("DRA");
        }

        /// <summary>
        /// Is this element Motion or counter element?
        /// </summary>
        /// <param name="refnum">Element reference number</param>
        /// <returns>Returns true if yes else False</returns>
        private bool IsMotionOrCounterModule(string refnum)
        {
            // Evaluated only after the CPU, NOE, discrete and analog tests have all failed.
            return refnum.Contains("EHC") || refnum.Contains("MSP");
        }

        /// <summary>
        /// Is this element ASI module element?
        /// </summary>
        /// <param name="refnum">Element reference number</param>
        /// <returns>Returns true if yes else False</returns>
        private bool IsASIModule(string refnum)
        {
            // This is the last family tested, so "EIA" counts only when no earlier substring
            // matched.
            return refnum.Contains("EIA");
        }
    }
}

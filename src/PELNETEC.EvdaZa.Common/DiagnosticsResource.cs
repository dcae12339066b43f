 using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using PELNETEC.EvdaZa.DataAbstraction;
using System.Windows;
using PELNETEC.EvdaZa.Common.Resources;

namespace PELNETEC.EvdaZa.Common
{
    /// <summary>
    /// Diagnostics Constants.
    /// </summary>
    public static class DiagnosticsResource
    {
        /// <summary>
        /// Defines the current language settings.
        /// </summary>
        public static CultureEnumeration CurrentLanguage { get; set; }

        /// <summary>
        /// Gets the global LED state.
        /// </summary>
        /// <value>The global LED state.</value>
        public static string GlobalLEDState
        {
            get { return "GlobalLEDState"; }
        }

        /// <summary>
        /// Gets the global status key.
        /// </summary>
        /// <value>The global status key.</value>
        public static string GlobalStatusKey
        {
            get { return "GlobalStatusKey"; }
        }

        /// <summary>
        /// Gets the global CRP status key.
        /// </summary>
        /// <value>The global CRP status key.</value>
        public static string GlobalCRPStatusKey
        {
            get { return "GlobalCRPStatusKey"; }
        }

        /// <summary>
        /// Gets the global CRA status key.
        /// </summary>
        /// <value>The global CRA status key.</value>
        public static string GlobalCRAStatusKey
        {
            get { return "GlobalCRAStatusKey"; }
        }

        /// <summary>
        /// Gets the global CRPETH status key.
        /// </summary>
        /// <value>The global CRPETH status key.</value>
        public static string GlobalCRPETHStatusKey
        {
            get { return "GlobalCRPETHStatusKey"; }
        }

        /// <summary>
        /// Gets the global CRPETH key.
        /// </summary>
        /// <value>The global CRPETH key.</value>
        public static string GlobalCRPETHKey
        {
            get { return "GlobalCRPETHKey"; }
        }

        /// <summary>
        /// Gets the global file update key.
        /// </summary>
        /// <value>The global file update key.</value>
        public static string GlobalFileUpdateKey
        {
            get { return "GlobalFileUpdateKey"; }
        }

        /// <summary>
        /// Gets the global HS TDBy.
        /// </summary>
        /// <value>The global HS TD by.</value>
        public static string GlobalHSTDBy
        {
            get { return "HOTSTANDBY"; }
        }

        /// <summary>
        /// Gets the global NOC diag key status.
        /// </summary>
        /// <value>The global NOC diag key status.</value>
        public static string GlobalNOCDiagKeyStatus
        {
            get { return "NOCDIAGSTATUS"; }
        }

        /// <summary>
        /// Gets the global NOC diag key.
        /// </summary>
        /// <value>The global NOC diag key.</value>
        public static string GlobalNOCDiagKey
        {
            get { return "NOCDIAG"; }
        }

        /// <summary>
        /// Gets the global I/O diag key.
        /// </summary>
        /// <value>The global I/O diag key.</value>
        public static string GlobalIODiagKey
        {
            get { return "IODIAG"; }
        }

        /// <summary>
        /// Gets the global top level bus diag key.
        /// </summary>
        /// <value>The global top level bus diag key.</value>
        public static string GlobalTopLevelBusDiagKey
        {
            get { return "GlobalTopLevelBusDiag"; }
        }

        /// <summary>
        /// Gets the global bus diag key.
        /// </summary>
        /// <value>The global bus diag key.</value>
        public static string GlobalBusDiagKey
        {
            get { return "BUSDIAG"; }
        }

        /// <summary>
        /// Gets the global drop diag key.
        /// </summary>
        /// <value>The global drop diag key.</value>
        public static string GlobalDropDiagKey
        {
            get { return "DROPDIAG"; }
        }

        /// <summary>
        /// Gets the global device diag key.
        /// </summary>
        /// <value>The global device diag key.</value>
        public static string GlobalDeviceDiagKey
        {
            get { return "DEVICEDIAG"; }
        }

        /// <summary>
        /// Gets the global CPU diag key.
        /// </summary>
        /// <value>The global CPU diag key.</value>
        public static string GlobalCPUDiagKey
        {
            get { return "CPUDIAG"; }
        }

        /// <summary>
        /// Gets the global CPUS TAT us diag key.
        /// </summary>
        /// <value>The global CPUS TAT us diag key.</value>
        public static string GlobalCPUSTATUSDiagKey
        {
            get { return "CPUSTATUSDIAG"; }
        }

        /// <summary>
        /// Gets the global CPUS DEVIC ET AT us diag key.
        /// </summary>
        /// <value>The global CPUS DEVIC ET AT us diag key.</value>
        public static string GlobalCPUSDEVICETATUSDiagKey
        {
            get { return "GlobalCPUSDEVICETATUSDiagKey"; }
        }

        /// <summary>
        /// Gets the global PLC calendar.
        /// </summary>
        /// <value>The global PLC calendar.</value>
        public static string GlobalPLCCalendar
        {
            get { return "GlobalPLCCalendar"; }
        }

        /// <summary>
        /// Gets the global PLC status.
        /// </summary>
        /// <value>The global PLC status.</value>
        public static string GlobalPLCStatus
        {
            get { return "GlobalPLCStatus"; }
        }

        /// <summary>
        /// Gets the global application info.
        /// </summary>
        /// <value>The global application info.</value>
        public static string GlobalApplicationInfo
        {
            get { return "GlobalApplicationInfo"; }
        }

        /// <summary>
        /// Gets the global NOC read IP.
        /// </summary>
        /// <value>The global NOC read IP.</value>
        public static string GlobalNOCReadIP
        {
            get { return "GlobalNOCReadIP"; }
        }

        /// <summary>
        /// Gets the default value of Error Type
        /// </summary>
        public static string DefaultErrorType
        {
            get { return "BOOL"; }
        }

        /// <summary>
        /// Gets the default value of Health Type
        /// </summary>
        public static string DefaultHealthType
        {
            get { return "WORD"; }
        }

        /// <summary>
        /// Gets the default value of Address Type
        /// </summary>
        public static string DefaultAddressType
        {
            get { return "BOOL"; }
        }

        /// <summary>
        /// Gets the M340GenericBanner
        /// </summary>
        public static string M340GenericBanner
        {
            get { return "M340GenericBanner"; }
        }

        /// <summary>
        /// Gets the M340GenericPage
        /// </summary>
        public static string M340GenericPage
        {
            get { return "M340GenericPage"; }
        }

        /// <summary>
        /// Gets the M340ASIPage
        /// </summary>
        public static string M340ASIPage
        {
            get { return "M340ASIPage"; }
        }
        /// <summary>
        /// Gets the IOExchange
        /// </summary>
        public static string IOExchange
        {
            get { return "IOExchange"; }
        }

        /// <summary>
        /// Gets the PremiumGenericPage
        /// </summary>
        public static string PremiumGenericPage
        {
            get { return "PremiumGenericPage"; }
        }

        /// <summary>
        /// Gets the PCMIASlot
        /// </summary>
        public static string PCMIASlot
        {
            get { return "PCMIASlot"; }
        }

        /// <summary>
        /// Gets the FIPIO Activity Status tag
        /// </summary>
        public static string FIPIOActivity
        {
            get { return "FIPIOActivity"; }
        }

        /// <summary>
        /// Gets the Read Module
        /// </summary>
        public static string ReadModule
        {
            get { return "ReadModule"; }
        }

        /// <summary>
        /// Gets the Premium Analog
        /// </summary>
        public static string PremiumAnalog
        {
            get { return "PremiumAnalog"; }
        }

        /// <summary>
        /// Gets the M340 Analog Input
        /// </summary>
        public static string M340AnalogInput
        {
            get { return "M340AnalogInput"; }
        }

        /// <summary>
        /// Gets the M340 Analog Output
        /// </summary>
        public static string M340AnalogOutput
        {
            get { return "M340AnalogOutput"; }
        }

        /// <summary>
        /// Gets the key of the DIO address correction request.
        /// </summary>
        public static string DIOCorrectionKey
        {
            get { return "DIOCorrectionKey"; }
        }

        /// <summary>
        /// True once an ERIO head module is configured.
        /// </summary>
        public static bool ContainsERIOHead { get; set; }

        /// <summary>
        /// Bus protocol tests on the level's DevType, case ignored.
        /// </summary>
        public static bool IsDIO(ILayoutLevel level)
        {
            return "DIO".Equals(IsAttributePresent(level.NodeInfo, DiagnosticsAttribute.DevType), StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool IsERIO(ILayoutLevel level)
        {
            return "ERIO".Equals(IsAttributePresent(level.NodeInfo, DiagnosticsAttribute.DevType), StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool IsRIO(ILayoutLevel level)
        {
            return "RIO".Equals(IsAttributePresent(level.NodeInfo, DiagnosticsAttribute.DevType), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Number of DIO buses in the configuration.
        /// </summary>
        public static int GetTotalNumOfDIOBuses()
        {
            return ConfigData.LayoutLevels.Count(IsDIO);
        }

        /// <summary>
        /// Physical position of the CPU: the head of the local bus.
        /// </summary>
        public static string GetCPUPos()
        {
            return IsAttributePresent(ConfigData.LayoutLevels[0].NodeInfo, DiagnosticsAttribute.HeadPhysicalPosition);
        }

        /// <summary>
        /// Node info keys, separators and defaults of the status page headers.
        /// </summary>
        public static string NodePos { get { return "Pos"; } }
        public static string NodeRef { get { return "Ref"; } }
        public static string NodeRefSeperator { get { return " : "; } }
        public static string Space { get { return " "; } }
        public static string Default { get { return "1"; } }
        public static string StatusBodyBackgroundKey { get { return StatusBodyBackground; } }

        /// <summary>
        /// Key of the PC card slot request.
        /// </summary>
        public static string PCMCIASlot { get { return "PCMCIASlot"; } }

        /// <summary>
        /// Language dictionary keys of the status page headers.
        /// </summary>
        public static class Language
        {
            public static string BusText { get { return Bus; } }
            public static string DropText { get { return Drop; } }
            public static string RackText { get { return Rack; } }
            public static string SlotText { get { return Slot; } }
        }

        /// <summary>
        /// The application identifier.
        /// </summary>
        public static uint AppId = 0;

        /// <summary>
        /// The application identifier, under the name its callers use.
        /// </summary>
        public static uint AppID { get { return AppId; } set { AppId = value; } }

        /// <summary>
        /// Puts the text into the given tooltip, or into a new one, and returns it.
        /// </summary>
        public static ToolTip CreateToolTip(string text, ToolTip toolTip = null)
        {
            toolTip = toolTip ?? new ToolTip();
            toolTip.Content = text;
            return toolTip;
        }

        /// <summary>
        /// The platform the configuration's UIElementLabelCategory names, spaces ignored.
        /// </summary>
        public static UIElementFamily GetPlatform()
        {
            UIElementFamily platform;
            Enum.TryParse(IsAttributePresent(ConfigData.NodeInfo, DiagnosticsAttribute.UIElementLabelCategory)?.Replace(" ", ""), true, out platform);
            return platform;
        }

        /// <summary>
        /// Returns the value of Reload Timer
        /// </summary>
        public static int ReloadTimer = 1;

        /// <summary>
        /// Determines whether dictionary contains the specified attribute.
        /// </summary>
        /// <param name="nodeInfo">The node info.</param>
        /// <param name="attr">The attribute.</param>
        /// <returns></returns>
        public static string IsAttributePresent(this Dictionary<string, string> nodeInfo, DiagnosticsAttribute attr)
        {
            // Matching is case-insensitive against the enum member's name, so "NUM" or "num" in
            // the node info both match DiagnosticsAttribute.Num.
            var tmp = from keyValue in nodeInfo.Keys
                      where keyValue.Equals(attr.ToString(), StringComparison.CurrentCultureIgnoreCase)
                      select nodeInfo[keyValue];
            // SingleOrDefault returns null when no key matches and throws when two keys differ
            // only by case, such as "Num" and "NUM" in one dictionary.
            return tmp.SingleOrDefault();
        }

        /// <summary>
        /// Determines whether [is true] [the specified s].
        /// </summary>
        /// <param name="s">The s.</param>
        /// <returns>
        /// 	<c>true</c> if [is true] [the specified s]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsTrue(string s)
        {
            // A null string throws here rather than returning false; "True", "true" and "1" all
            // count as true.
            if (s.Equals(bool.TrueString, StringComparison.CurrentCultureIgnoreCase) || s.Equals("1", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            else
            {
                int val;
                // Any other integer counts as true when odd and false when even, so "3" gives
                // true, "4" gives false and "-1" gives true because -1 % 2 is -1.
                bool success = int.TryParse(s, out val);
                if (success)
                {
                    if ((val % 2) == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                // Non-numeric text other than "true", such as "yes" or an empty string, gives
                // false.
                return false;
            }
        }


        /// <summary>
        /// Convert String to Decimal or Hexa
        /// </summary>
        /// <param name="s">String to convert</param>
        /// <returns>Converted String</returns>
        public static string ConvertToDecimal(string s)
        {
            int result;
            // Text that is not a 32-bit integer, including hex like "1A" or values past int range,
            // is returned unchanged.
            if (!int.TryParse(s, out result))
            {
                return s;
            }
            // Despite the method name, the result is hexadecimal: "255" becomes "FF" and "-1"
            // becomes "FFFFFFFF" (two's complement).
            return String.Format("{0,0:X}", result);
        }

        /// <summary>
        /// The configuration data is loaded only once at the start of the application
        /// And then accessed throughout the application life cyvcle.
        /// </summary>
        public static ILayoutData ConfigData { get; set; }

        /// <summary>
        /// Gets the bus and drop number for a Unit ref.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>Bus and Drop numger.</returns>
        public static string[] FindBusDropNumber(ILayoutElement data)
        {
            // Walks level, group rack, rack, element, and matches the element by reference
            // equality, so an equal but separate element object is not found.
            var tmp = from level in ConfigData.LayoutLevels
                      from grp in level.LayoutGroupRacks
                      from rack in grp.LayoutRacks
                      from element in rack.LayoutElements
                      where element == data
                      select new
                                 {
                                     // Bus is the Num attribute of the enclosing level and drop is
                                     // the Num attribute of the group rack; either may be null if
                                     // that node info lacks Num.
                                     bus = IsAttributePresent(level.NodeInfo, DiagnosticsAttribute.Num),
                                     drop = IsAttributePresent(grp.NodeInfo, DiagnosticsAttribute.Num)
                                 };
            // Requires ConfigData to be set first; it is dereferenced before any check.
            if (tmp.Count() == 0)
                return null;
            // If the same element appears under several racks, only the first match is used; the
            // query is enumerated again for each ToArray call.
            return new string[] { tmp.ToArray()[0].bus, tmp.ToArray()[0].drop };
        }

        /// <summary>
        /// Determines whether premium rack.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <returns></returns>
        public static bool IsPremiumRack(Dictionary<string, string> dictionary)
        {
            string key = "Type";
            string value = "Premium";
            // Both the key "Type" and the value "Premium" are compared case-sensitively, unlike
            // the attribute lookup above.
            if (dictionary.ContainsKey(key) && dictionary[key] == value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keys of the Quantum pages, each its own name: language dictionary keys of the labels,
        /// request keys (CRAS908, ReadPort + port number) and brush keys.
        /// </summary>
        public static string Bus { get { return "Bus"; } }
        public static string Drop { get { return "Drop"; } }
        public static string Rack { get { return "Rack"; } }
        public static string Slot { get { return "Slot"; } }
        public static string Status { get { return "Status"; } }
        public static string Reference { get { return "Reference"; } }
        public static string Running { get { return "Running"; } }
        public static string Stopped { get { return "Stopped"; } }
        public static string Port { get { return "Port"; } }
        public static string Reset_Counters { get { return "Reset_Counters"; } }
        public static string Host_name { get { return "Host_name"; } }
        public static string MAC_Address { get { return "MAC_Address"; } }
        public static string IP_Address { get { return "IP_Address"; } }
        public static string Subnet_mask { get { return "Subnet_mask"; } }
        public static string Gateway { get { return "Gateway"; } }
        public static string Internal_Port { get { return "Internal_Port"; } }
        public static string Interface_label { get { return "Interface_label"; } }
        public static string Speed_Operational { get { return "Speed_Operational"; } }
        public static string Duplex_Operational { get { return "Duplex_Operational"; } }
        public static string Frames_tramsit_OK { get { return "Frames_tramsit_OK"; } }
        public static string Frames_received_OK { get { return "Frames_received_OK"; } }
        public static string Collisions { get { return "Collisions"; } }
        public static string Excessive_Collisions { get { return "Excessive_Collisions"; } }
        public static string Late_Collision { get { return "Late_Collision"; } }
        public static string CRC_Errors { get { return "CRC_Errors"; } }
        public static string Number_Bytes_Received { get { return "Number_Bytes_Received"; } }
        public static string Number_Inbound_Packets_Error { get { return "Number_Inbound_Packets_Error"; } }
        public static string Number_Inbound_Packets_Discard { get { return "Number_Inbound_Packets_Discard"; } }
        public static string Number_Bytes_Sent { get { return "Number_Bytes_Sent"; } }
        public static string Number_Outbound_Packets_Error { get { return "Number_Outbound_Packets_Error"; } }
        public static string Number_Outbound_Packets_Discard { get { return "Number_Outbound_Packets_Discard"; } }
        public static string Ethernet_Configuration { get { return "Ethernet_Configuration"; } }
        public static string Port_Statistics { get { return "Port_Statistics"; } }
        public static string CRAS908 { get { return "CRAS908"; } }
        public static string ReadPort { get { return "ReadPort"; } }
        public static string StatusBodyBackground { get { return "StatusBodyBackground"; } }
        public static string StatusHeaderBackground { get { return "StatusHeaderBackground"; } }
    }
}

 using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Browser;
using System.Windows;

namespace PELNETEC.EvdaZa.Common
{
    /// <summary>
    /// Shared mutable state for refresh timing, click gating and hot standby mismatch, read and
    /// written through static members by the whole application.
    /// </summary>
    public static class GlobalStatusInfo
    {
        /// <summary>
        /// Defines the request timeout to five seconds, in whole seconds as HandleRequest reads it.
        /// </summary>
        public static int RequestTimeout = 5;
        /// <summary>
        /// Defines the request delay to five seconds (5 sec) for global status.
        /// </summary>
        public static TimeSpan RequestDelayGlobal = TimeSpan.FromMilliseconds(5000);
        /// <summary>
        /// Defines the request delay to 2 seconds (2 sec) when global status page is open.
        /// </summary>
        public static TimeSpan RequestDelayGlobalDiagOpen = TimeSpan.FromMilliseconds(2000);
        /// <summary>
        /// Defines the request delay to two seconds (2 sec) for all detail pages.
        /// </summary>
        public static TimeSpan RequestDelayDiag = TimeSpan.FromMilliseconds(2000);
        /// <summary>
        /// Defines the IOExchange delay to two seconds (2 sec) for I/O Scan page.
        /// </summary>
        public static TimeSpan IOExchangeDelay = TimeSpan.FromMilliseconds(2000);
        /// <summary>
        /// Defines the LED delay (900 milliseconds) in single view.
        /// </summary>
        public static TimeSpan LEDDelay = TimeSpan.FromMilliseconds(900);
        /// <summary>
        /// Determines if click should be allowed on UI element or not.
        /// </summary>
        public static bool IsClickAllowed = true;
        /// <summary>
        /// Determines if any error occurred or not.
        /// </summary>
        public static bool IsGlobalError = false;

        /// <summary>
        /// Determines the mode of application
        /// </summary>
        public static bool IsInConnectionMode = true;

        /// <summary>
        /// Determines if communication is to called or not.
        /// </summary>
        public static bool IsCommunicationAllowed { get; set; }
        
        /// <summary>
        /// Determines if communication is to called globally or not.
        /// </summary>
        public static bool IsGlobalCommunicationAllowed { get { return true; } }
        
        /// <summary>
        /// IP Address of the source module from which request was initiated.
        /// </summary>
        public static string SourceModuleIP { get; set; }
        
        /// <summary>
        /// Determines if source module is in mismatch state or not.
        /// </summary>
        private static bool _isMismatchInHotStndbyMode = false;

        /// <summary>
        /// Looked for as a plain substring of the page address, so the address text must contain it
        /// exactly as written.
        /// </summary>
        public static string MismatchTag { get { return "IsMismatch=true"; } }

        public static string MatchTag { get { return "IsMismatch=false"; } }

        /// <summary>
        /// Determines if source module is in mismatch state or not.
        /// </summary>
        public static bool IsMismatchInHotStndbyMode
        {
            get
            {
                // Every read reparses the current page address, so a value assigned through the
                // setter is overwritten on the next get.
                string address = System.Windows.Browser.HtmlPage.Document.DocumentUri.ToString();
                _isMismatchInHotStndbyMode = address.Contains(MismatchTag);
                return _isMismatchInHotStndbyMode;
            }
            set
            {
                _isMismatchInHotStndbyMode = value;
            }
        }

        /// <summary>
        /// To determine if the current request is for single view or global view.
        /// </summary>
        public static bool IsUnitA = true;

        /// <summary>
        /// Determines if is link error occurred or not.
        /// </summary>
        public static bool IsLinkError = false;

        /// <summary>
        /// Determines if it is a secondary plc or not.
        /// </summary>
        public static bool IsSecondaryPLC = false;

        /// <summary>
        /// Checks whether IP address matches with the element IP in LAF.
        /// </summary>
        /// <param name="ipAddress">IP address.</param>
        /// <returns></returns>
        public static bool IsIPAddressMatchElementIP(string ipAddress)
        {
            // An empty or null address never matches, even when SourceModuleIP is also null or
            // empty.
            return !string.IsNullOrEmpty(ipAddress) && ipAddress == GlobalStatusInfo.SourceModuleIP;
        }

        /// <summary>
        /// Determines whether is generic device.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static bool IsGenericDevice(string type)
        {
            if(type == null)
                return false;
            // Compares with the enum names "CANopen" and "Fipio", ignoring case.
            return type.Equals(DiagnosticsAttribute.CANopen.ToString(), StringComparison.CurrentCultureIgnoreCase) || type.Equals(DiagnosticsAttribute.Fipio.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Determines whether is FIPIO device.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static bool IsFIPIODevice(string type)
        {
            return type != null && type.Equals(DiagnosticsAttribute.Fipio.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Expects at least seven entries in fixed positions: index 1 is the presence flag, 2 and 3
        /// are the configured references, 5 and 6 are the detected ones; index 0 and 4 are not
        /// read.
        /// </summary>
        public static bool IsStatusPageValid(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {

            bool present = false;
            // bool.Parse accepts only "True" or "False", in any case; "1" or null throws instead
            // of giving false.
            present = bool.Parse(result.Value[1].Value);
            if (present == true)
            {
                string ref1 =result.Value[2].Value ;
                string ref2 = result.Value[3].Value;
                string detected1 = result.Value[5].Value;
                string detected2 = result.Value[6].Value;

                // The module is accepted only when both reference parts match exactly, compared
                // case-sensitively as strings.
                if (ref1 != detected1 || ref2 != detected2)
                {
                    // Each failed check shows a modal message box before returning false, so
                    // callers should not repeat the message.
                    MessageBox.Show("Detected Module is diffrent from the one configured in this position.", "Close", MessageBoxButton.OK);
                    return false;
                }
            }
            else
            {
                MessageBox.Show("Module is missing", "Close", MessageBoxButton.OK);
                return false;
            }
            
            return true;
        }
    }
}

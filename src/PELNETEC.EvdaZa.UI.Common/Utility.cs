/*
 * Builds a tooltip with three localized labelled fields: the variable name, the forced status, and
 * either the status or the value. The fields are joined by " /", and "--" stands in for any null
 * or empty input.
 */
using System.Text;

namespace PELNETEC.EvdaZa.UI.Common
{
    public static class Utility
    {
        public static string GetVariableNameTooltipString(string variableName, string address, string forcedStatus, string statusValue, bool isStatus = false)
        {
            var toolTipVariableNameFormat = new StringBuilder();
            toolTipVariableNameFormat.Append(EvdaZa.Resources.Common.LanguageSpecificResourceLoader.Dictionary["Variable_Name"]);
            toolTipVariableNameFormat.Append(": ");
            toolTipVariableNameFormat.Append(!string.IsNullOrEmpty(variableName) ? variableName : @"--");
            toolTipVariableNameFormat.Append(" /");
            toolTipVariableNameFormat.Append(EvdaZa.Resources.Common.LanguageSpecificResourceLoader.Dictionary["Forced_Status"]);
            toolTipVariableNameFormat.Append(": ");
            toolTipVariableNameFormat.Append(!string.IsNullOrEmpty(forcedStatus) ? forcedStatus : @"--");
            toolTipVariableNameFormat.Append(" /");
            // isStatus only changes the third label, from the Value resource to the Status
            // resource. Example: name "X", empty forced status and value "5" give
            // "<Variable_Name>: X /<Forced_Status>: -- /<Value>: 5".
            toolTipVariableNameFormat.Append(isStatus ? EvdaZa.Resources.Common.LanguageSpecificResourceLoader.Dictionary["Status"] : EvdaZa.Resources.Common.LanguageSpecificResourceLoader.Dictionary["Value"]);
            toolTipVariableNameFormat.Append(": ");
            toolTipVariableNameFormat.Append(!string.IsNullOrEmpty(statusValue) ? statusValue : @"--");

            return toolTipVariableNameFormat.ToString();
        }
    }
}

/*
 * Answers lookups against PowerSupplyResources, where each device name maps to a sequence of tab
 * dictionaries pairing a tab name with ordered x-axis key/value strings. The getters walk that
 * nesting to return tab counts, tab names, key lists or single values. GetTotalPowerSupply and
 * GetTotalIOUsed sum table values over one rack or every rack on its level, using each element's
 * "Ref" node info as the device name. PCMCIA card consumption comes from the PCMCIA5VPowerSupply
 * table or a fixed card-by-processor matrix.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.Common;


#endregion

namespace PELNETEC.EvdaZa.UI.Premium.DeviceRef
{
    public static partial class PowerSupplyInfo
    {
        /// <summary>
        /// Pairs keys and values by index into a single-tab dictionary, e.g. tab "T" with keys
        /// {"a","b"} and values {"1","2"} gives {"T": [("a","1"), ("b","2")]}, the shape the
        /// lookups read. Arrays of different lengths return null rather than a partial tab; a null
        /// array throws from Count().
        /// </summary>
        private static Dictionary<string, List<KeyValuePair<string, string>>> AddMultipleXAxisPowerSupply(string tabName, string[] xAxisKeys, string[] xAxisValues)
        {
            var values = new List<KeyValuePair<string, string>>();
            if (xAxisKeys.Count() == xAxisValues.Count())
            {
                for (var i = 0; i < xAxisKeys.Count(); i++)
                {
                    values.Add(new KeyValuePair<string, string>(xAxisKeys[i], xAxisValues[i]));
                }
                return new Dictionary<string, List<KeyValuePair<string, string>>>
                             {
                                 {
                                     tabName, values
                                     }
                             };
            }
            return null;
        }

        /// <summary>
        /// Scans the device keys, then each tab dictionary of the matching device, and returns the
        /// value of the first pair whose key equals keyName, so earlier tabs and pairs win over
        /// duplicates. Returns an empty string when the table is null or empty or nothing matches.
        /// </summary>
        public static string GetTabAttributeValue(string deviceName, string tabName, string keyName)
        {
            if (PowerSupplyResources != null && PowerSupplyResources.Count > 0)
            {
                foreach (var tags in PowerSupplyResources.Keys)
                {
                    if (tags == deviceName)
                    {
                        foreach (var tabs in PowerSupplyResources[tags])
                        {
                            foreach (var tab in tabs.Keys)
                            {
                                if (tab == tabName)
                                {
                                    IEnumerable<KeyValuePair<string, string>> powerSupplyValues = tabs[tab];
                                    // Returns on the first iteration, acting as a first-match
                                    // lookup; no match falls through to the next tab.
                                    foreach (var keyCollection in powerSupplyValues.Where(iii => iii.Key == keyName))
                                    {
                                        return keyCollection.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns 0 for an unknown device instead of throwing, giving the upper bound for
        /// GetTabName indexes; PowerSupplyResources must not be null here.
        /// </summary>
        public static int GetTabCount(string deviceName)
        {
            return !PowerSupplyResources.Keys.Contains(deviceName) ? 0 : PowerSupplyResources[deviceName].Count;
        }

        /// <summary>
        /// Returns the first key of the tab dictionary at position index; an unknown device throws
        /// KeyNotFoundException and an index outside 0 to GetTabCount minus 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string GetTabName(string deviceName, int index)
        {
            var tabNames = PowerSupplyResources[deviceName].ElementAt(index).Keys;
            return tabNames.ElementAt(0);
        }

        /// <summary>
        /// Returns the Key of each pair, in stored order, from the first tab of the dictionary at
        /// tabIndex; throws under the same conditions as GetTabName.
        /// </summary>
        public static List<string> GetXAxisValues(string deviceName, int tabIndex, string tabName)
        {
            var tabNames = PowerSupplyResources[deviceName].ElementAt(tabIndex).Keys;
            var tab = tabNames.ElementAt(0);
            var xAxisValues = PowerSupplyResources[deviceName].ElementAt(tabIndex)[tab];
            
            return xAxisValues.Select(keyPair => keyPair.Key).ToList();
        }

        /// <summary>
        /// Concatenates the keys of every tab named tabName across all of the device's tab
        /// dictionaries, keeping duplicates; no matching tab gives an empty list, and an unknown
        /// device throws KeyNotFoundException.
        /// </summary>
        public static List<string> GetXAxisKeys(string deviceName, string tabName)
        {
            var xaxisValues = new List<string>();
            foreach (var deviceTabColleection in PowerSupplyResources[deviceName])
            {
                foreach (var values in from tab in deviceTabColleection where tab.Key == tabName select tab.Value)
                {
                    xaxisValues.AddRange(values.Select(keyPair => keyPair.Key));
                }
            }

            return xaxisValues;
        }

        /// <summary>
        /// Indexes the device directly, so an unknown device throws KeyNotFoundException; the first
        /// pair matching xAxisKeyName in a tab named tabName wins, and no match returns an empty
        /// string.
        /// </summary>
        public static string GetXAxisValue(string deviceName, string tabName, string xAxisKeyName)
        {
            foreach (var tabs in PowerSupplyResources[deviceName])
            {
                foreach (var tab in tabs)
                {
                    if (tab.Key == tabName)
                    {
                        IEnumerable<KeyValuePair<string, string>> powerSupplyValues = tab.Value;
                        foreach (var keyCollection in powerSupplyValues.Where(keyPair => keyPair.Key == xAxisKeyName))
                        {
                            return keyCollection.Value;
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Sums parameterName from the tabName tab of each element in this rack only, skipping
        /// power supplies so the supply's own figure is not counted as load; elements without a
        /// value add nothing and an empty rack gives 0.
        /// </summary>
        public static decimal GetTotalPowerSupply(ILayoutRack rack, string tabName, string parameterName)
        {
            decimal powerSupplyValue = 0;

            foreach (var element in rack.LayoutElements)
            {
                string modelReference = element.NodeInfo["Ref"];

                if (DeviceReference.IsPowerSupply(modelReference))
                {
                    // Do nothing
                }
                else
                {
                    string elementPower = GetTabAttributeValue(modelReference, tabName, parameterName);
                    if (!string.IsNullOrEmpty(elementPower))
                    {
                        // The last character is cut off before parsing, so "0.55X" adds 0.55;
                        // invariant culture keeps '.' as the decimal separator under any UI
                        // locale, and non-numeric text after the cut throws FormatException.
                        powerSupplyValue = powerSupplyValue + Convert.ToDecimal(elementPower.Substring(0, elementPower.Length - 1), CultureInfo.InvariantCulture);
                    }
                }
            }
            return powerSupplyValue;
        }

        /// <summary>
        /// Counts usage across every rack on the level containing rack, reached through rack.Tag as
        /// a rack group and that group's Tag as a level; if either Tag is another type the next
        /// dereference throws. CPU elements are skipped here and only deviceName's share is added
        /// at the end.
        /// </summary>
        public static int GetTotalIOUsed(ILayoutRack rack, string tabName, string xAxisKeyName, string deviceName)
        {
            int totalIO = 0;

            var layoutRackGroup = rack.Tag as ILayoutRackGroup;
            var layoutLevel = layoutRackGroup.Tag as ILayoutLevel;
            
            foreach (var rackGroup in layoutLevel.LayoutGroupRacks)
            {
                foreach (var layoutRack in rackGroup.LayoutRacks)
                {
                    foreach (var element in layoutRack.LayoutElements)
                    {
                        string modelReference = element.NodeInfo["Ref"];

                        if (DeviceReference.IsCPU(modelReference))
                        {
                        }
                        else
                        {
                            // Keys are compared with localized text, so xAxisKeyName must be the
                            // translated label. Under Expert a counting or motion module adds one
                            // per T_ERR IO group plus its table value, e.g. "2" with three T_ERR
                            // groups adds 5.
                            if (xAxisKeyName == LanguageSpecificResourceLoader.Dictionary["Expert"].ToString() && IsCountingorMotionModule(modelReference))
                            {
                                    totalIO = totalIO + GetTotalErrorIOGroup(element);
                            }
                            else if (xAxisKeyName == LanguageSpecificResourceLoader.Dictionary["Network"].ToString())
                            {
                                // Under Network only references containing one of these substrings
                                // add their T_ERR groups; the table value below is still added for
                                // every non-CPU element.
                                if (modelReference.Contains("ETY 110") || modelReference.Contains("ETY 4103") || modelReference.Contains("ETY 5103") || modelReference.Contains("WMY"))
                                {
                                    totalIO = totalIO + GetTotalErrorIOGroup(element);
                                }
                            }
                            string elementIOUsed = GetTabAttributeValue(modelReference, tabName, xAxisKeyName);
                            if (!string.IsNullOrEmpty(elementIOUsed))
                            {
                                totalIO = totalIO + Convert.ToInt32(elementIOUsed);
                            }
                        }
                    }
                }
            }
          
            // Nothing is added when deviceName is not a CPU, has no entry, or lacks this key.
            if (DeviceReference.IsCPU(deviceName) && CPUOccupiedIOResources.Keys.Contains(deviceName))
            {
                var occupiedIO = CPUOccupiedIOResources[deviceName];
                if (occupiedIO.Keys.Contains(xAxisKeyName))
                {
                    totalIO = totalIO + Convert.ToInt32(occupiedIO[xAxisKeyName]);
                }
            }
            return totalIO;
        }

        /// <summary>
        /// Returns at the first power supply found; an empty rack returns false.
        /// </summary>
        public static bool IsPowerSupplyPresent(ILayoutRack layoutRack)
        {
            int count = layoutRack.LayoutElements.Count;
            for (int x = 0; x < count; x++)
            {
                var element = layoutRack.LayoutElements[x];
                string modelReference = element.NodeInfo["Ref"];
                if (DeviceReference.IsPowerSupply(modelReference))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches any of the five codes anywhere in the reference with ordinal, case-sensitive
        /// Contains, so a lowercase reference never matches.
        /// </summary>
        public static bool IsCountingorMotionModule(string deviceReference)
        {
            return deviceReference.Contains("CCY") || deviceReference.Contains("CTY")  || deviceReference.Contains("CAY")
                    || deviceReference.Contains("CFY") || deviceReference.Contains("CSY");
        }
        /// <summary>
        /// Counts the element's IO groups whose "key" node info is exactly "T_ERR"; 0 when there
        /// are none.
        /// </summary>
        public static int GetTotalErrorIOGroup(ILayoutElement layoutElement)
        {
            return layoutElement.IOGroups.Where(x => x.NodeInfo["key"] == "T_ERR").Count();
        }

        /// <summary>
        /// Returns the PCMCIA Card Power Supply value based on the selected processor name and card name
        /// </summary>
        /// <param name="processorName">Name of the processor.</param>
        /// <param name="xAxisKeyName">Name of the x axis key.</param>
        /// <param name="cardName">Name of the card.</param>
        /// <returns></returns>
        public static double GetPCMCIACardPowerSupplyValue(string processorName, string xAxisKeyName, string cardName)
        {
            // Compared with the localized Total_Power text, so the caller must pass the translated
            // label to reach the matrix.
            if (xAxisKeyName == LanguageSpecificResourceLoader.Dictionary["Total_Power"].ToString())
            {
                return GetPCMCIACardTotalPowerSupplyValue(processorName, cardName);
            }
            else if (xAxisKeyName == "5V")
            {
                // The 5V table is keyed with underscores for spaces, so "CPP 10" is looked up as
                // "CPP_10"; a missing card and any key other than Total_Power or 5V give 0.
                if (PCMCIA5VPowerSupply.Keys.Contains(cardName.Replace(" ", "_")))
                {
                    return Convert.ToDouble(PCMCIA5VPowerSupply[cardName.Replace(" ", "_")], CultureInfo.InvariantCulture);
                }
                return 0;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the Total power supply of the PCMCIA corresponding the selected processor name and card name .
        /// </summary>
        /// <param name="procesorName">The processor name.</param>
        /// <param name="cardName">The card name</param>
        /// <returns></returns>
        private static double GetPCMCIACardTotalPowerSupplyValue(string procesorName, string cardName)
        {
            // Card branches are tried in order with substring matching, so "CPP 100" would take
            // the CPP 10 branch; processor tests also run in order and end in a default, and
            // processors containing H57, P57C or PCI57 get 0 for every listed card. Example: MBP
            // 100 with a processor containing "2634M" returns 1; an unknown card returns 0.
            if (cardName.Contains("CPP 10"))
            {
                if (procesorName.Contains("154M"))
                {
                    return 0.4;
                }
                else if (procesorName.Contains("204M"))
                {
                    return 0.2;
                }
                else if (procesorName.Contains("H57") || procesorName.Contains("P57C") || procesorName.Contains("PCI57"))
                {
                    return 0;
                }
                else
                {
                    return 0.3;
                }
            }
            else if (cardName.Contains("FPP"))
            {
                if (procesorName.Contains("1634M") || procesorName.Contains("204M") || procesorName.Contains("2634M"))
                {
                    return 1.6;
                }
                else if (procesorName.Contains("H57") || procesorName.Contains("P57C") || procesorName.Contains("PCI57"))
                {
                    return 0;
                }
                else
                {
                    return 1.7;
                }
            }
            else if (cardName.Contains("MBP 100"))
            {
                if (procesorName.Contains("154M"))
                {
                    return 1.2;
                }
                else if (procesorName.Contains("1634M") || procesorName.Contains("204M") || procesorName.Contains("2634M"))
                {
                    return 1;
                }
                else if (procesorName.Contains("H57") || procesorName.Contains("P57C") || procesorName.Contains("PCI57"))
                {
                    return 0;
                }
                else
                {
                    return 1.1;
                }
            }
            else if (cardName.Contains("SCP 111"))
            {
                if (procesorName.Contains("154M"))
                {
                    return 0.8;
                }
                else if (procesorName.Contains("1634M") || procesorName.Contains("2634M"))
                {
                    // This SCP 111 list omits 204M, so a 204M processor gets the default 0.7.
                    return 0.6;
                }
                else if (procesorName.Contains("H57") || procesorName.Contains("P57C") || procesorName.Contains("PCI57"))
                {
                    return 0;
                }
                else
                {
                    return 0.7;
                }
            }
            else if (cardName.Contains("SCP 112"))
            {
                if (procesorName.Contains("154M"))
                {
                    return 0.7;
                }
                else if (procesorName.Contains("1634M") || procesorName.Contains("204M") || procesorName.Contains("2634M"))
                {
                    return 0.5;
                }
                else if (procesorName.Contains("H57") || procesorName.Contains("P57C") || procesorName.Contains("PCI57"))
                {
                    return 0;
                }
                else
                {
                    return 0.6;
                }
            }
            else if (cardName.Contains("SCP 114/1114"))
            {
                // cardName must contain "SCP 114/1114" including the slash; there is no 154M case
                // here, so 154M gets the default 0.8.
                if (procesorName.Contains("1634M") || procesorName.Contains("204M") || procesorName.Contains("254M") || procesorName.Contains("2634M") || procesorName.Contains("354M"))
                {
                    return 0.7;
                }

                else if (procesorName.Contains("H57") || procesorName.Contains("P57C") || procesorName.Contains("PCI57"))
                {
                    return 0;
                }
                else
                {
                    return 0.8;
                }
            }
            else
            {
                return 0;
            }

        }
    }
}

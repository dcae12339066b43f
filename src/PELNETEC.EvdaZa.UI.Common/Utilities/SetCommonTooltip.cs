/*
 * Builds tooltip text for a layout element by walking up its Tag chain from element to rack, rack
 * to drop, and drop to level. Each part that resolves and has its attribute adds a localized
 * label, a colon, the value and a trailing space, in the order bus, drop, rack, slot. Missing
 * links or attributes are left out, so the result may be empty.
 */
using System.Text;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.Common;

namespace PELNETEC.EvdaZa.UI.Common.Utilities
{
    public static class SetCommonTooltip
    {
        public static StringBuilder SetCommonToolTip(ILayoutElement element)
        {
            var toolTip = new StringBuilder();
            // If the Tag is not an ILayoutRack, or is null, only the slot part can appear.
            var rackData = element.Tag as ILayoutRack;


            if (rackData != null)
            {
                var drop = rackData.Tag as ILayoutRackGroup;
                if (drop != null)
                {
                    // The bus name is reached only when both the rack cast and the drop cast
                    // succeed.
                    var level = drop.Tag as ILayoutLevel;
                    if (level != null)
                    {
                        string busName =
                            DiagnosticsResource.IsAttributePresent(level.NodeInfo,
                                                                   DiagnosticsAttribute.
                                                                   VELRANEX_BUS_INSTALLED_NAME);
                        if (busName != null)
                            toolTip.Append(LanguageSpecificResourceLoader.Dictionary["Bus"] + ":" + busName + " ");
                    }
                }

                if (drop != null)
                {
                    // The drop and the rack both read the expansion rack index attribute, each
                    // from its own node info.
                    string dropName =
                        DiagnosticsResource.IsAttributePresent(drop.NodeInfo,
                                                               DiagnosticsAttribute.VELRANEX_EXPANSION_RACK_INDEX);
                    if (dropName != null)
                        toolTip.Append(LanguageSpecificResourceLoader.Dictionary["Drop"] + ":" + dropName + " ");
                }

                
            }

            if (rackData != null)
            {
                string rackName = DiagnosticsResource.IsAttributePresent(rackData.NodeInfo, DiagnosticsAttribute.VELRANEX_EXPANSION_RACK_INDEX);
                if(rackName!=null)
                    toolTip.Append(LanguageSpecificResourceLoader.Dictionary["Rack"] + ":" + rackName + " ");
            }

            // The slot is read from the element itself, so it is added even without a rack. For
            // example, a full chain gives "Bus:B1 Drop:1 Rack:1 Slot:4 " with localized labels.
            string slotName = DiagnosticsResource.IsAttributePresent(element.NodeInfo, DiagnosticsAttribute.VELRANEX_RACK_POSITION_INDEX);
            if (slotName != null)
            toolTip.Append(LanguageSpecificResourceLoader.Dictionary["Slot"] + ":" + slotName+" ");

            return toolTip;
        }
    }
}

using System.IO;
using System.Linq;
using System.Xml.Linq;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Data.Data;
using PELNETEC.EvdaZa.DataAbstraction;

namespace PELNETEC.EvdaZa.DataProvider
{
    /// <summary>
    /// Reads the configuration file downloaded from the PLC: nested LayoutData, LayoutLevel, LayoutRackGroup,
    /// LayoutRack, LayoutElement and LayoutIOGroup elements, each attribute one node info entry.
    /// </summary>
    public class XMLDataProvider : IDataProvider
    {
        #region Singleton
        private static XMLDataProvider _xmlDataProvider;

        private Stream _stream;

        private XMLDataProvider() { }

        /// <summary>
        /// Returns the single shared instance, reading from the stream of this call.
        /// </summary>
        public static XMLDataProvider GetInstance(object param)
        {
            _xmlDataProvider = _xmlDataProvider ?? new XMLDataProvider();
            _xmlDataProvider._stream = param as Stream;
            return _xmlDataProvider;
        }
        #endregion

        /// <summary>
        /// Builds the layout tree, each node's Tag being its parent, and keeps it as the configuration data.
        /// </summary>
        public ILayoutData ConvertToLayoutData()
        {
            XElement root = XDocument.Load(_stream).Root;
            var data = Fill(new LayoutData(), root, null);
            foreach (var levelNode in root.Elements("LayoutLevel"))
            {
                var level = Fill(new LayoutLevel(), levelNode, data);
                data.LayoutLevels.Add(level);
                foreach (var groupNode in levelNode.Elements("LayoutRackGroup"))
                {
                    var group = Fill(new LayoutRackGroup(), groupNode, level);
                    level.LayoutGroupRacks.Add(group);
                    foreach (var rackNode in groupNode.Elements("LayoutRack"))
                    {
                        var rack = Fill(new LayoutRack(), rackNode, group);
                        group.LayoutRacks.Add(rack);
                        foreach (var elementNode in rackNode.Elements("LayoutElement"))
                        {
                            var element = Fill(new LayoutElement(), elementNode, rack);
                            rack.LayoutElements.Add(element);
                            element.IOGroups.AddRange(elementNode.Elements("LayoutIOGroup").Select(n => (ILayoutIOGroup)Fill(new LayoutIOGroup(), n, element)));
                        }
                    }
                }
            }
            DiagnosticsResource.ConfigData = data;
            return data;
        }

        private static T Fill<T>(T node, XElement source, object parent) where T : ILayoutDataInfoManupulator
        {
            foreach (var attribute in source.Attributes())
                node.AddNodeInfo(attribute.Name.LocalName, attribute.Value);
            node.Tag = parent;
            return node;
        }
    }
}

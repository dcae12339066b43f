// Stand-in for the Silverlight SDK's XAML markup compile: reads one .xaml file into what the generator needs.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace XamlGenerator
{
    /// <summary>One named element: its x:Name and the XML name of its element (namespace URI + local name).</summary>
    internal sealed class XamlName
    {
        public string Name;
        public string TypeNamespace;
        public string TypeName;
        public bool IsRoot;
    }

    /// <summary>What the generator needs from one .xaml: x:Class, the root element's type and the named elements.</summary>
    internal sealed class XamlFile : IEquatable<XamlFile>
    {
        public const string XamlLanguageNs = "http://schemas.microsoft.com/winfx/2006/xaml";

        public string FilePath;
        public string Component;
        public string XamlPath;
        public string Error;           // set when the file could not be read or parsed
        public int ErrorLine;          // 1-based, 0 when unknown
        public int ErrorColumn;
        public string ClassName;       // x:Class, null for a file without one
        public string RootNamespace;
        public string RootName;
        public List<XamlName> Names = new List<XamlName>();

        private string _key;

        public static XamlFile Parse(string filePath, string component, string xamlPath, string text)
        {
            var file = new XamlFile { FilePath = filePath, Component = component, XamlPath = xamlPath };
            if (text == null)
            {
                file.Error = "the file could not be read";
                return file;
            }
            XDocument doc;
            try
            {
                doc = XDocument.Parse(text, LoadOptions.SetLineInfo);
            }
            catch (XmlException e)
            {
                file.Error = e.Message;
                file.ErrorLine = e.LineNumber;
                file.ErrorColumn = e.LinePosition;
                return file;
            }
            catch (Exception e)
            {
                file.Error = e.Message;
                return file;
            }

            XElement root = doc.Root;
            string cls = (string)root.Attribute(XName.Get("Class", XamlLanguageNs));
            if (string.IsNullOrWhiteSpace(cls))
                return file;
            file.ClassName = cls.Trim();
            file.RootNamespace = root.Name.NamespaceName;
            file.RootName = root.Name.LocalName;

            var seen = new HashSet<string>(StringComparer.Ordinal);
            foreach (XElement e in root.DescendantsAndSelf())
            {
                // property elements (Grid.RowDefinitions, UserControl.Resources, ...) are no objects;
                // their children are still visited by DescendantsAndSelf.
                if (e.Name.LocalName.IndexOf('.') >= 0)
                    continue;
                string name = (string)e.Attribute(XName.Get("Name", XamlLanguageNs)) ?? (string)e.Attribute("Name");
                if (string.IsNullOrWhiteSpace(name))
                    continue;
                name = name.Trim();
                if (!seen.Add(name))
                    continue;
                file.Names.Add(new XamlName { Name = name, TypeNamespace = e.Name.NamespaceName, TypeName = e.Name.LocalName, IsRoot = e == root });
            }
            return file;
        }

        private string Key
        {
            get
            {
                if (_key == null)
                {
                    var sb = new StringBuilder();
                    foreach (string s in new[] { FilePath, Component, XamlPath, Error, ErrorLine.ToString(), ErrorColumn.ToString(), ClassName, RootNamespace, RootName })
                        sb.Append(s).Append('\u0001');
                    foreach (XamlName n in Names)
                        sb.Append(n.Name).Append('\u0002').Append(n.TypeNamespace).Append('\u0002').Append(n.TypeName).Append(n.IsRoot ? '+' : '-').Append('\u0001');
                    _key = sb.ToString();
                }
                return _key;
            }
        }

        public bool Equals(XamlFile other) => other != null && Key == other.Key;
        public override bool Equals(object obj) => Equals(obj as XamlFile);
        public override int GetHashCode() => Key.GetHashCode();
    }
}

// Stand-in for the Silverlight plug-in runtime: Application.LoadComponent's markup reader.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;

namespace System.Windows
{
    public class XamlParseException : Exception
    {
        public XamlParseException(string message) : base(message) { }
    }

    /// <summary>
    /// Reads the embedded markup named by the component URI and applies its root's attributes and children to the
    /// component: creates child elements by reflection, converts attribute text, registers names, hooks events to
    /// the component's methods and fills resource dictionaries.
    /// </summary>
    internal static class XamlLoader
    {
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private const string Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        private static readonly string[] DefaultNamespaces =
        {
            "System.Windows.Controls", "System.Windows.Shapes", "System.Windows", "System.Windows.Media",
            "System.Windows.Media.Animation", "System.Windows.Controls.Primitives",
        };
        private static readonly Dictionary<string, Type> TypeCache = new Dictionary<string, Type>();

        private sealed class Context
        {
            public object Component;
            public Dictionary<string, object> Scope;
            public readonly List<object> Ancestors = new List<object>();
        }

        internal static void LoadComponent(object component, Uri resourceLocator)
        {
            if (component == null) throw new ArgumentNullException(nameof(component));
            // The trimmed URI text is used directly as a manifest resource name and looked up in
            // each loaded assembly in turn. Silverlight instead resolves the
            // "assembly;component/path" form to that assembly's own resources.
            string name = resourceLocator.OriginalString.TrimStart('/');
            XDocument doc;
            using (Stream stream = FindManifestResource(name, component.GetType().Assembly))
            {
                if (stream == null) throw new XamlParseException("The component resource '" + name + "' was not found.");
                doc = XDocument.Load(stream);
            }
            var ctx = new Context { Component = component, Scope = new Dictionary<string, object>() };
            if (component is FrameworkElement fe) fe.NameScope = ctx.Scope;
            Apply(component, doc.Root, ctx);
        }

        private static IEnumerable<Assembly> Assemblies(Assembly start)
        {
            var seen = new HashSet<Assembly>();
            foreach (var a in new[] { start, typeof(XamlLoader).Assembly })
                if (a != null && seen.Add(a)) yield return a;
            var contexts = new[] { AssemblyLoadContext.GetLoadContext(start), AssemblyLoadContext.Default };
            foreach (var c in contexts)
                if (c != null)
                    foreach (var a in c.Assemblies)
                        if (!a.IsDynamic && seen.Add(a)) yield return a;
        }

        private static Stream FindManifestResource(string name, Assembly start)
        {
            foreach (var a in Assemblies(start))
            {
                var s = a.GetManifestResourceStream(name);
                if (s != null) return s;
            }
            return null;
        }

        /// <summary>Applies the element's attributes and children to an object that already exists.</summary>
        private static void Apply(object target, XElement el, Context ctx)
        {
            ctx.Ancestors.Add(target);
            try
            {
                foreach (var attr in el.Attributes()) ApplyAttribute(target, el, attr, ctx);
                foreach (var child in el.Elements())
                {
                    if (child.Name.LocalName.Contains("."))
                        ApplyPropertyElement(target, child, ctx);
                    else
                        AddContent(target, child, CreateElement(child, ctx));
                }
                if (!el.HasElements && !string.IsNullOrEmpty(el.Value))
                {
                    if (target is TextBlock tb) tb.Text = el.Value;
                    else if (target is ContentControl cc) cc.Content = el.Value;
                }
            }
            finally
            {
                ctx.Ancestors.RemoveAt(ctx.Ancestors.Count - 1);
            }
        }

        private static object CreateElement(XElement el, Context ctx)
        {
            Type type = ResolveType(el.Name, ctx.Component);
            if (type == null) throw new XamlParseException("Unknown element type " + el.Name);
            if (type.Namespace == "System" && type.Assembly == typeof(string).Assembly)
                return ConvertText(el.Value, type, el, ctx);
            if (type == typeof(DataTemplate))
            {
                var template = new DataTemplate();
                XElement content = el.Elements().FirstOrDefault();
                object component = ctx.Component;
                if (content != null)
                    template.Factory = () =>
                    {
                        var inner = new Context { Component = component, Scope = new Dictionary<string, object>() };
                        var created = CreateElement(content, inner);
                        if (created is FrameworkElement fe) fe.NameScope = inner.Scope;
                        return (DependencyObject)created;
                    };
                foreach (var attr in el.Attributes()) ApplyAttribute(template, el, attr, ctx);
                return template;
            }
            object obj = Activator.CreateInstance(type, true);
            // A Storyboard or Style gets only its attributes here, and its child elements are
            // never read. In Silverlight, a Style's Setters and a Storyboard's animations come
            // from those children.
            if (obj is Storyboard || obj is Style)
            {
                foreach (var attr in el.Attributes()) ApplyAttribute(obj, el, attr, ctx);
                return obj;
            }
            Apply(obj, el, ctx);
            return obj;
        }

        private static void ApplyAttribute(object target, XElement el, XAttribute attr, Context ctx)
        {
            if (attr.IsNamespaceDeclaration) return;
            string ns = attr.Name.NamespaceName;
            string local = attr.Name.LocalName;
            if (ns == Xaml)
            {
                // The x:Name attribute is handled here. x:Key is used only when AddContent stores
                // a resource. Any other attribute in the x: namespace is skipped without effect.
                if (local == "Name") SetName(target, attr.Value, ctx);
                return;
            }
            if (ns.Length > 0) return; // design-time and other ignorable attributes
            if (local == "Name")
            {
                SetName(target, attr.Value, ctx);
                return;
            }
            int dot = local.IndexOf('.');
            if (dot > 0)
            {
                Type owner = ResolveType(XName.Get(local.Substring(0, dot), el.Name.NamespaceName), ctx.Component);
                var field = owner?.GetField(local.Substring(dot + 1) + "Property", BindingFlags.Public | BindingFlags.Static);
                if (field == null || !(target is DependencyObject d))
                    throw new XamlParseException("Unknown attached property " + local + " on " + el.Name.LocalName);
                var dp = (DependencyProperty)field.GetValue(null);
                d.SetValue(dp, Value(attr.Value, dp.PropertyType, el, ctx));
                return;
            }
            var evt = target.GetType().GetEvent(local, BindingFlags.Public | BindingFlags.Instance);
            if (evt != null)
            {
                var method = FindMethod(ctx.Component.GetType(), attr.Value);
                if (method == null) throw new XamlParseException("Handler " + attr.Value + " not found on " + ctx.Component.GetType());
                evt.AddEventHandler(target, Delegate.CreateDelegate(evt.EventHandlerType, ctx.Component, method));
                return;
            }
            var prop = FindProperty(target.GetType(), local);
            if (prop == null || !prop.CanWrite)
                throw new XamlParseException("Unknown property " + local + " on " + target.GetType().Name);
            // A {Binding ...} value is dropped and the property keeps its default. In Silverlight,
            // the parser creates a binding for it.
            if (attr.Value.StartsWith("{Binding", StringComparison.Ordinal)) return;
            prop.SetValue(target, Value(attr.Value, prop.PropertyType, el, ctx));
        }

        private static void SetName(object target, string name, Context ctx)
        {
            if (target is FrameworkElement fe) fe.Name = name;
            ctx.Scope[name] = target;
        }

        private static void ApplyPropertyElement(object target, XElement child, Context ctx)
        {
            string propName = child.Name.LocalName.Substring(child.Name.LocalName.IndexOf('.') + 1);
            var prop = FindProperty(target.GetType(), propName);
            if (prop == null) throw new XamlParseException("Unknown property element " + child.Name.LocalName);
            object current = prop.GetValue(target);
            if (current is ResourceDictionary dict)
            {
                ctx.Ancestors.Add(dict);
                try
                {
                    foreach (var item in child.Elements())
                    {
                        if (ResolveType(item.Name, ctx.Component) == typeof(ResourceDictionary))
                            Apply(dict, item, ctx);
                        else
                            AddContent(dict, item, CreateElement(item, ctx));
                    }
                }
                finally
                {
                    ctx.Ancestors.RemoveAt(ctx.Ancestors.Count - 1);
                }
            }
            else if (current is IList list && !(current is string))
            {
                foreach (var item in child.Elements()) list.Add(CreateElement(item, ctx));
            }
            else
            {
                var item = child.Elements().FirstOrDefault();
                prop.SetValue(target, item == null ? Value(child.Value, prop.PropertyType, child, ctx) : CreateElement(item, ctx));
            }
        }

        /// <summary>Puts a created child where the parent's content goes.</summary>
        private static void AddContent(object parent, XElement el, object child)
        {
            switch (parent)
            {
                case ResourceDictionary dict:
                    string key = (string)el.Attribute(XName.Get("Key", Xaml)) ?? (string)el.Attribute(XName.Get("Name", Xaml));
                    if (key == null) throw new XamlParseException("Resource without x:Key: " + el.Name.LocalName);
                    dict.Add(key, child);
                    break;
                case Panel panel: panel.Children.Add((UIElement)child); break;
                case Border border: border.Child = (UIElement)child; break;
                case UserControl uc: uc.Content = (UIElement)child; break;
                case ItemsControl items: items.Items.Add(child); break;
                case ContentControl cc: cc.Content = child; break;
                case TransformGroup group: group.Children.Add((Transform)child); break;
                case GradientBrush brush: brush.GradientStops.Add((GradientStop)child); break;
                case PathGeometry geometry: geometry.Figures.Add((PathFigure)child); break;
                case PathFigure figure: figure.Segments.Add((PathSegment)child); break;
                case Shapes.Path path: path.Data = (Geometry)child; break;
                default: throw new XamlParseException(parent.GetType().Name + " takes no content " + el.Name.LocalName);
            }
        }

        private static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            return null;
        }

        private static MethodInfo FindMethod(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null) return m;
            }
            return null;
        }

        private static Type ResolveType(XName name, object component)
        {
            string key = name.NamespaceName + "|" + name.LocalName;
            Type type;
            lock (TypeCache)
                if (TypeCache.TryGetValue(key, out type)) return type;
            if (name.NamespaceName == Presentation)
            {
                var asm = typeof(XamlLoader).Assembly;
                type = DefaultNamespaces.Select(n => asm.GetType(n + "." + name.LocalName)).FirstOrDefault(t => t != null);
            }
            else if (name.NamespaceName.StartsWith("clr-namespace:", StringComparison.Ordinal))
            {
                string ns = name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0];
                if (ns == "System") return typeof(string).Assembly.GetType("System." + name.LocalName);
                var assemblies = Assemblies(component.GetType().Assembly).ToList();
                type = assemblies.Select(a => a.GetType(ns + "." + name.LocalName)).FirstOrDefault(t => t != null);
                if (type == null)
                {
                    var candidates = assemblies.Where(a => !a.GetName().Name.StartsWith("System", StringComparison.Ordinal))
                        .SelectMany(SafeTypes).Where(t => t.Name == name.LocalName).ToList();
                    if (candidates.Count == 1) type = candidates[0];
                }
            }
            lock (TypeCache) TypeCache[key] = type;
            return type;
        }

        private static IEnumerable<Type> SafeTypes(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        private static object Value(string text, Type type, XElement el, Context ctx)
        {
            // {StaticResource key} is the only markup extension recognised here. Any other, such
            // as {x:Null} or {TemplateBinding ...}, is passed to ConvertText as literal text.
            // Silverlight evaluates those extensions instead.
            var match = Regex.Match(text, @"^\{StaticResource\s+([^}\s]+)\s*\}$");
            if (match.Success) return FindResource(match.Groups[1].Value, ctx);
            return ConvertText(text, type, el, ctx);
        }

        private static object FindResource(string key, Context ctx)
        {
            for (int i = ctx.Ancestors.Count - 1; i >= 0; i--)
            {
                ResourceDictionary dict = ctx.Ancestors[i] as ResourceDictionary ?? (ctx.Ancestors[i] as FrameworkElement)?.Resources
                    ?? (ctx.Ancestors[i] as Application)?.Resources;
                if (dict != null && dict.Contains(key)) return dict[key];
            }
            var app = Application.Current;
            if (app != null && app.Resources.Contains(key)) return app.Resources[key];
            throw new XamlParseException("Cannot find resource named " + key);
        }

        private static object ConvertText(string text, Type type, XElement el, Context ctx)
        {
            var inv = CultureInfo.InvariantCulture;
            type = Nullable.GetUnderlyingType(type) ?? type;
            string s = text.Trim();
            if (type == typeof(string) || type == typeof(object)) return text;
            if (type == typeof(double)) return s == "Auto" ? double.NaN : double.Parse(s, inv);
            if (type.IsEnum) return Enum.Parse(type, s, true);
            if (type.IsPrimitive) return Convert.ChangeType(s, type, inv);
            if (type == typeof(Thickness))
            {
                var n = Numbers(s);
                return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1], n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
            }
            if (type == typeof(CornerRadius))
            {
                var n = Numbers(s);
                return n.Length == 1 ? new CornerRadius(n[0]) : new CornerRadius(n[0], n[1], n[2], n[3]);
            }
            if (type == typeof(Brush) || type == typeof(SolidColorBrush)) return new SolidColorBrush(ParseColor(s));
            if (type == typeof(Color)) return ParseColor(s);
            if (type == typeof(GridLength))
            {
                if (s == "Auto") return GridLength.Auto;
                if (s.EndsWith("*", StringComparison.Ordinal))
                    return new GridLength(s.Length == 1 ? 1 : double.Parse(s.TrimEnd('*'), inv), GridUnitType.Star);
                return new GridLength(double.Parse(s, inv));
            }
            if (type == typeof(Point)) { var n = Numbers(s); return new Point(n[0], n[1]); }
            if (type == typeof(Size)) { var n = Numbers(s); return new Size(n[0], n[1]); }
            if (type == typeof(Geometry)) return PathData(s);
            if (type == typeof(FontWeight)) return typeof(FontWeights).GetProperty(s).GetValue(null);
            if (type == typeof(FontStyle)) return typeof(FontStyles).GetProperty(s).GetValue(null);
            if (type == typeof(FontFamily)) return new FontFamily(s);
            if (type == typeof(Cursor)) return typeof(Cursors).GetProperty(s).GetValue(null);
            if (type == typeof(TimeSpan)) return TimeSpan.Parse(s, inv);
            if (type == typeof(Duration)) return new Duration(TimeSpan.Parse(s, inv));
            if (type == typeof(Type))
            {
                int colon = s.IndexOf(':');
                XNamespace ns = colon < 0 ? el.GetDefaultNamespace() : el.GetNamespaceOfPrefix(s.Substring(0, colon));
                return ResolveType(ns + s.Substring(colon + 1), ctx.Component);
            }
            throw new XamlParseException("Cannot convert '" + text + "' to " + type.Name);
        }

        private static double[] Numbers(string s)
        {
            return s.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
        }

        internal static Color ParseColor(string s)
        {
            if (s.StartsWith("#", StringComparison.Ordinal))
            {
                string hex = s.Substring(1);
                if (hex.Length == 3 || hex.Length == 4) hex = string.Concat(hex.Select(c => new string(c, 2)));
                if (hex.Length == 6) hex = "FF" + hex;
                uint v = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
            }
            Color named;
            if (Colors.Named.TryGetValue(s, out named)) return named;
            throw new XamlParseException("Unknown colour " + s);
        }

        /// <summary>Path markup: M, L, H, V, C (to its end point), A and Z, absolute or relative.</summary>
        private static Geometry PathData(string s)
        {
            var geometry = new PathGeometry();
            PathFigure figure = null;
            var tokens = Regex.Matches(s, @"[A-Za-z]|-?[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?").Cast<Match>().Select(m => m.Value).ToList();
            int i = 0;
            char cmd = 'M';
            Point current = new Point();
            Func<double> next = () => double.Parse(tokens[i++], CultureInfo.InvariantCulture);
            while (i < tokens.Count)
            {
                if (char.IsLetter(tokens[i][0])) cmd = tokens[i++][0];
                bool rel = char.IsLower(cmd);
                Func<double, double, Point> pt = (x, y) => rel ? new Point(current.X + x, current.Y + y) : new Point(x, y);
                switch (char.ToUpperInvariant(cmd))
                {
                    // The fill-rule command skips its value without setting a FillRule on the
                    // geometry. In Silverlight, "F1" selects Nonzero filling.
                    case 'F': i++; break;
                    case 'M':
                        current = pt(next(), next());
                        figure = new PathFigure { StartPoint = current };
                        geometry.Figures.Add(figure);
                        cmd = rel ? 'l' : 'L';
                        break;
                    case 'L': current = pt(next(), next()); figure.Segments.Add(new LineSegment { Point = current }); break;
                    case 'H': { double x = next(); current = new Point(rel ? current.X + x : x, current.Y); figure.Segments.Add(new LineSegment { Point = current }); break; }
                    case 'V': { double y = next(); current = new Point(current.X, rel ? current.Y + y : y); figure.Segments.Add(new LineSegment { Point = current }); break; }
                    // A cubic Bézier command drops its two control points and becomes a straight
                    // LineSegment to the end point. Silverlight builds a BezierSegment, so curves
                    // here render as straight lines. For example, "M0,0 C0,10 10,10 10,0" gives
                    // one line from (0,0) to (10,0).
                    case 'C': next(); next(); next(); next(); current = pt(next(), next()); figure.Segments.Add(new LineSegment { Point = current }); break;
                    case 'A':
                        {
                            var size = new Size(next(), next());
                            double angle = next(); bool large = next() != 0; bool sweep = next() != 0;
                            current = pt(next(), next());
                            figure.Segments.Add(new ArcSegment { Point = current, Size = size, RotationAngle = angle, IsLargeArc = large, SweepDirection = sweep ? SweepDirection.Clockwise : SweepDirection.Counterclockwise });
                            break;
                        }
                    case 'Z': if (figure != null) figure.IsClosed = true; break;
                    // Commands Silverlight's path markup does support, such as Q, S and T, fall
                    // through to this exception in the stub.
                    default: throw new XamlParseException("Unsupported path command " + cmd);
                }
            }
            return geometry;
        }
    }
}

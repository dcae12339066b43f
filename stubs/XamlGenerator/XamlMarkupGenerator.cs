// Stand-in for the Silverlight SDK's XAML markup compile: writes InitializeComponent() and the x:Name fields of each x:Class.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Text;

namespace XamlGenerator
{
    /// <summary>
    /// Inputs: AdditionalFiles ending in .xaml with the item metadata XamlComponent (e.g. PELNETEC.EvdaZa.UI.Premium)
    /// and XamlPath (path under the part's src, e.g. Module/ModuleUnit.xaml). For each x:Class it writes
    /// <c>Ns.Name.g.cs</c>: the named-element fields and InitializeComponent() loading
    /// "/&lt;XamlComponent&gt;;component/&lt;XamlPath&gt;".
    /// </summary>
    [Generator(LanguageNames.CSharp)]
    public sealed class XamlMarkupGenerator : IIncrementalGenerator
    {
        private const string ComponentKey = "build_metadata.AdditionalFiles.XamlComponent";
        private const string PathKey = "build_metadata.AdditionalFiles.XamlPath";

        private static readonly DiagnosticDescriptor Unreadable = new DiagnosticDescriptor(
            "XAMLGEN001", "XAML file could not be read",
            "XAML file '{0}' was skipped: {1}", "XamlGenerator", DiagnosticSeverity.Warning, true);

        private static readonly DiagnosticDescriptor DuplicateClass = new DiagnosticDescriptor(
            "XAMLGEN002", "x:Class used by two XAML files",
            "x:Class '{0}' of '{1}' was already generated from '{2}'; skipped", "XamlGenerator", DiagnosticSeverity.Warning, true);

        private static readonly DiagnosticDescriptor Failed = new DiagnosticDescriptor(
            "XAMLGEN003", "XAML file could not be generated",
            "No code was generated for XAML file '{0}': {1}", "XamlGenerator", DiagnosticSeverity.Warning, true);

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            IncrementalValuesProvider<XamlFile> files = context.AdditionalTextsProvider
                .Where(t => t.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Combine(context.AnalyzerConfigOptionsProvider)
                .Select((pair, ct) =>
                {
                    var options = pair.Right.GetOptions(pair.Left);
                    if (!options.TryGetValue(ComponentKey, out string component) || string.IsNullOrWhiteSpace(component))
                        return null;
                    if (!options.TryGetValue(PathKey, out string xamlPath) || string.IsNullOrWhiteSpace(xamlPath))
                        xamlPath = Path.GetFileName(pair.Left.Path);
                    string text = pair.Left.GetText(ct)?.ToString();
                    return XamlFile.Parse(pair.Left.Path, component.Trim(), xamlPath.Trim().Replace('\\', '/').TrimStart('/'), text);
                })
                .Where(f => f != null);

            context.RegisterSourceOutput(files.Collect().Combine(context.CompilationProvider),
                (spc, pair) => Generate(spc, pair.Left, pair.Right));
        }

        private static void Generate(SourceProductionContext spc, ImmutableArray<XamlFile> files, Compilation compilation)
        {
            var resolver = new TypeResolver(compilation);
            var hintNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (XamlFile file in files)
            {
                spc.CancellationToken.ThrowIfCancellationRequested();
                if (file.Error != null)
                {
                    spc.ReportDiagnostic(Diagnostic.Create(Unreadable, FileLocation(file), file.FilePath, file.Error));
                    continue;
                }
                if (file.ClassName == null)
                    continue; // a resource dictionary: nothing to generate
                string hintName = file.ClassName + ".g.cs";
                if (hintNames.TryGetValue(hintName, out string first))
                {
                    spc.ReportDiagnostic(Diagnostic.Create(DuplicateClass, FileLocation(file), file.ClassName, file.FilePath, first));
                    continue;
                }
                hintNames[hintName] = file.FilePath;
                try
                {
                    string code = Emit(file, compilation, resolver);
                    if (code != null)
                        spc.AddSource(hintName, SourceText.From(code, Encoding.UTF8));
                }
                catch (Exception e) when (!(e is OperationCanceledException))
                {
                    spc.ReportDiagnostic(Diagnostic.Create(Failed, FileLocation(file), file.FilePath, e.Message));
                }
            }
        }

        private static Location FileLocation(XamlFile file)
        {
            var pos = new LinePosition(Math.Max(0, file.ErrorLine - 1), Math.Max(0, file.ErrorColumn - 1));
            return Location.Create(file.FilePath, default(TextSpan), new LinePositionSpan(pos, pos));
        }

        /// <summary>The generated file for one x:Class, or null when the class writes its own InitializeComponent.</summary>
        private static string Emit(XamlFile file, Compilation compilation, TypeResolver resolver)
        {
            INamedTypeSymbol cls = compilation.GetTypeByMetadataName(file.ClassName);
            if (cls != null && !cls.GetMembers("InitializeComponent").IsEmpty)
                return null;

            int dot = file.ClassName.LastIndexOf('.');
            string ns = dot < 0 ? null : file.ClassName.Substring(0, dot);
            string name = dot < 0 ? file.ClassName : file.ClassName.Substring(dot + 1);

            // The base class comes from the XAML root only when no partial of the class names one.
            string baseText = null;
            if (cls == null || cls.BaseType == null || cls.BaseType.SpecialType == SpecialType.System_Object)
            {
                INamedTypeSymbol rootType = resolver.Resolve(file.RootNamespace, file.RootName);
                if (rootType == null)
                    baseText = resolver.Written(file.RootNamespace, file.RootName);
                else if (!SymbolEqualityComparer.Default.Equals(rootType, cls))
                    baseText = TypeResolver.Display(rootType);
            }

            var fields = new List<KeyValuePair<string, string>>(); // identifier, type
            var names = new List<string>();
            foreach (XamlName n in file.Names)
            {
                if (!SyntaxFacts.IsValidIdentifier(n.Name))
                    continue;
                if (cls != null && !cls.GetMembers(n.Name).IsEmpty)
                    continue; // the user's partial already declares it
                INamedTypeSymbol type = resolver.Resolve(n.TypeNamespace, n.TypeName, exactOnly: n.IsRoot);
                if (type == null && n.IsRoot && cls != null && cls.BaseType != null && cls.BaseType.TypeKind == TypeKind.Class
                    && cls.BaseType.SpecialType != SpecialType.System_Object)
                    type = cls.BaseType; // the root element is the component itself: its declared base is the right type
                if (type == null && n.IsRoot)
                    type = resolver.Resolve(n.TypeNamespace, n.TypeName);
                string typeText = type != null ? TypeResolver.Display(type) : resolver.Written(n.TypeNamespace, n.TypeName);
                string id = SyntaxFacts.GetKeywordKind(n.Name) != SyntaxKind.None ? "@" + n.Name : n.Name;
                fields.Add(new KeyValuePair<string, string>(id, typeText));
                names.Add(n.Name);
            }

            string uri = "/" + file.Component + ";component/" + file.XamlPath;
            var sb = new StringBuilder();
            string ind = ns == null ? "" : "    ";
            sb.Append("// <auto-generated />\n");
            sb.Append("// Stand-in for the Silverlight SDK's XAML markup compile, generated from ").Append(file.XamlPath).Append('\n');
            sb.Append("#pragma warning disable 1591\n\n");
            if (ns != null)
                sb.Append("namespace ").Append(ns).Append(" {\n    \n    \n");
            sb.Append(ind).Append(cls == null ? "public partial class " : "partial class ").Append(name);
            if (baseText != null)
                sb.Append(" : ").Append(baseText);
            sb.Append(" {\n");
            foreach (var f in fields)
                sb.Append(ind).Append("    \n").Append(ind).Append("    internal ").Append(f.Value).Append(' ').Append(f.Key).Append(";\n");
            sb.Append(ind).Append("    \n");
            sb.Append(ind).Append("    private bool _contentLoaded;\n");
            sb.Append(ind).Append("    \n");
            sb.Append(ind).Append("    [global::System.Diagnostics.DebuggerNonUserCode()]\n");
            sb.Append(ind).Append("    public void InitializeComponent() {\n");
            sb.Append(ind).Append("        if (_contentLoaded) {\n");
            sb.Append(ind).Append("            return;\n");
            sb.Append(ind).Append("        }\n");
            sb.Append(ind).Append("        _contentLoaded = true;\n");
            sb.Append(ind).Append("        global::System.Windows.Application.LoadComponent(this, new global::System.Uri(")
              .Append(Literal(uri)).Append(", global::System.UriKind.Relative));\n");
            for (int i = 0; i < fields.Count; i++)
                sb.Append(ind).Append("        this.").Append(fields[i].Key).Append(" = ((").Append(fields[i].Value)
                  .Append(")(this.FindName(").Append(Literal(names[i])).Append(")));\n");
            sb.Append(ind).Append("    }\n");
            sb.Append(ind).Append("}\n");
            if (ns != null)
                sb.Append("}\n");
            sb.Append("\n#pragma warning restore 1591\n");
            return sb.ToString();
        }

        private static string Literal(string s) => SymbolDisplay.FormatLiteral(s, true);
    }
}

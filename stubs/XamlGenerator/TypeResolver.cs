// Stand-in for the Silverlight SDK's XAML markup compile: maps a XAML element name to a C# type of the compilation.
using System;
using System.Collections.Generic;
using Microsoft.CodeAnalysis;

namespace XamlGenerator
{
    internal sealed class TypeResolver
    {
        public const string PresentationNs = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        /// <summary>Where an element of the default XAML namespace is looked for, first hit wins.</summary>
        private static readonly string[] PresentationClrNamespaces =
        {
            "System.Windows.Controls",
            "System.Windows.Shapes",
            "System.Windows",
            "System.Windows.Media",
            "System.Windows.Media.Animation",
            "System.Windows.Controls.Primitives",
            "System.Windows.Documents",
        };

        private static readonly SymbolDisplayFormat GlobalFormat = new SymbolDisplayFormat(
            globalNamespaceStyle: SymbolDisplayGlobalNamespaceStyle.Included,
            typeQualificationStyle: SymbolDisplayTypeQualificationStyle.NameAndContainingTypesAndNamespaces,
            genericsOptions: SymbolDisplayGenericsOptions.IncludeTypeParameters,
            miscellaneousOptions: SymbolDisplayMiscellaneousOptions.EscapeKeywordIdentifiers);

        private readonly Compilation _compilation;
        private readonly Dictionary<string, INamedTypeSymbol> _cache = new Dictionary<string, INamedTypeSymbol>(StringComparer.Ordinal);
        private Dictionary<string, List<INamedTypeSymbol>> _sourceBySimpleName;
        private Dictionary<string, List<INamedTypeSymbol>> _referencesBySimpleName;

        public TypeResolver(Compilation compilation)
        {
            _compilation = compilation;
        }

        public static string Display(INamedTypeSymbol type) => type.ToDisplayString(GlobalFormat);

        /// <summary>The type of an element with XML namespace <paramref name="xmlns"/> and local name <paramref name="name"/>, or null;
        /// with <paramref name="exactOnly"/> no search by simple name.</summary>
        public INamedTypeSymbol Resolve(string xmlns, string name, bool exactOnly = false)
        {
            string key = xmlns + "\u0001" + name + (exactOnly ? "\u0001exact" : "");
            if (_cache.TryGetValue(key, out INamedTypeSymbol found))
                return found;
            found = null;
            if (xmlns == PresentationNs)
            {
                foreach (string ns in PresentationClrNamespaces)
                    if ((found = ByMetadataName(ns + "." + name)) != null)
                        break;
            }
            else if (TryClrNamespace(xmlns, out string clrNs))
            {
                found = ByMetadataName(clrNs.Length == 0 ? name : clrNs + "." + name);
            }
            if (found == null && !exactOnly)
                found = UniqueBySimpleName(name);
            _cache[key] = found;
            return found;
        }

        /// <summary>The type name as the XAML writes it, for a type nothing resolves (the build then names the gap).</summary>
        public string Written(string xmlns, string name)
        {
            if (xmlns == PresentationNs)
                return "global::" + PresentationClrNamespaces[0] + "." + name;
            if (TryClrNamespace(xmlns, out string clrNs) && clrNs.Length > 0)
                return "global::" + clrNs + "." + name;
            return "global::" + name;
        }

        /// <summary>"clr-namespace:Some.Ns;assembly=Whatever" gives "Some.Ns" (the assembly part is ignored).</summary>
        private static bool TryClrNamespace(string xmlns, out string clrNs)
        {
            clrNs = null;
            const string prefix = "clr-namespace:";
            if (xmlns == null || !xmlns.StartsWith(prefix, StringComparison.Ordinal))
                return false;
            string rest = xmlns.Substring(prefix.Length);
            int semi = rest.IndexOf(';');
            clrNs = (semi < 0 ? rest : rest.Substring(0, semi)).Trim();
            return true;
        }

        private INamedTypeSymbol ByMetadataName(string fullName)
        {
            INamedTypeSymbol type = _compilation.GetTypeByMetadataName(fullName);
            if (type != null)
                return type;
            // null also means "more than one assembly defines it": take the source one, else the first public one
            INamedTypeSymbol publicOne = null;
            foreach (INamedTypeSymbol t in _compilation.GetTypesByMetadataName(fullName))
            {
                if (SymbolEqualityComparer.Default.Equals(t.ContainingAssembly, _compilation.Assembly))
                    return t;
                if (publicOne == null && t.DeclaredAccessibility == Accessibility.Public)
                    publicOne = t;
            }
            return publicOne;
        }

        /// <summary>The one type of that simple name among the source types, else among the referenced assemblies' public types.</summary>
        private INamedTypeSymbol UniqueBySimpleName(string name)
        {
            if (_sourceBySimpleName == null)
            {
                _sourceBySimpleName = new Dictionary<string, List<INamedTypeSymbol>>(StringComparer.Ordinal);
                Index(_compilation.Assembly.GlobalNamespace, _sourceBySimpleName, false);
            }
            if (_sourceBySimpleName.TryGetValue(name, out List<INamedTypeSymbol> list))
                return list.Count == 1 ? list[0] : null;

            if (_referencesBySimpleName == null)
            {
                _referencesBySimpleName = new Dictionary<string, List<INamedTypeSymbol>>(StringComparer.Ordinal);
                foreach (IAssemblySymbol assembly in _compilation.SourceModule.ReferencedAssemblySymbols)
                    Index(assembly.GlobalNamespace, _referencesBySimpleName, true);
            }
            if (_referencesBySimpleName.TryGetValue(name, out list))
                return list.Count == 1 ? list[0] : null;
            return null;
        }

        private static void Index(INamespaceSymbol ns, Dictionary<string, List<INamedTypeSymbol>> index, bool publicOnly)
        {
            foreach (INamedTypeSymbol type in ns.GetTypeMembers())
            {
                if (type.Arity != 0 || (publicOnly && type.DeclaredAccessibility != Accessibility.Public))
                    continue;
                if (!index.TryGetValue(type.Name, out List<INamedTypeSymbol> list))
                    index[type.Name] = list = new List<INamedTypeSymbol>();
                // the same full name in two assemblies counts once
                string full = type.ToDisplayString(GlobalFormat);
                if (!list.Exists(t => t.ToDisplayString(GlobalFormat) == full))
                    list.Add(type);
            }
            foreach (INamespaceSymbol child in ns.GetNamespaceMembers())
                Index(child, index, publicOnly);
        }
    }
}

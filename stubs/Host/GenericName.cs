// Stand-in for the host's generic-name model and parser, which can't be had here.
// A generic name is written $NAME (letters, digits, '-' and '_'), or in the brace form ${...} or
// $_{...}; @GN($NAME) is its single form.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// The generic names of a window or a component and their numbered binding sets.
    /// </summary>
    public class GenericName
    {
        public GenericName()
        {
            GenericNames = string.Empty;
            BindingSets = new List<BindingSet>();
        }

        /// <summary>Comma-separated generic names.</summary>
        public string GenericNames { get; set; }

        /// <summary>Default binding set number; 0 when none is set.</summary>
        public int DefaultSet { get; set; }

        public List<BindingSet> BindingSets { get; private set; }

        public BindingSet GetSet(int setNumber)
        {
            return BindingSets.FirstOrDefault(set => set.SetNumber == setNumber);
        }

        public IEnumerable<string> GetGenericNames()
        {
            return (GenericNames ?? string.Empty).Split(',').Select(name => name.Trim()).Where(name => name.Length > 0).ToList();
        }
    }

    public class BindingSet
    {
        public BindingSet()
        {
            Bindings = new List<GNBinding>();
        }

        public int SetNumber { get; set; }

        public List<GNBinding> Bindings { get; private set; }

        /// <summary>The binding of the given generic name, or null.</summary>
        public GNBinding Exists(string genericName)
        {
            return Bindings.FirstOrDefault(binding => binding != null &&
                string.Equals(binding.GenericName, genericName, StringComparison.InvariantCultureIgnoreCase));
        }
    }

    public class GNBinding
    {
        public string GenericName { get; set; }
        public string Value { get; set; }
        public bool IsTreatAsChar { get; set; }
    }

    public static class GNParser
    {
        private static readonly Regex validGN = new Regex(@"^\$[-_A-Za-z0-9]+$");

        /// <summary>
        /// The distinct generic names used in the expressions, with their '$' when isMarkChar.
        /// </summary>
        public static List<string> ParseGN(List<string> expressions, bool isMarkChar)
        {
            var names = new List<string>();
            foreach (string expression in expressions.Where(e => !string.IsNullOrEmpty(e)))
            {
                foreach (Match match in GenericNameSyntax.Name.Matches(expression))
                {
                    string name = isMarkChar ? match.Value : match.Value.Substring(1);
                    if (!names.Contains(name, StringComparer.InvariantCultureIgnoreCase))
                    {
                        names.Add(name);
                    }
                }
            }
            return names;
        }

        public static bool IsValidGN(string genericName)
        {
            return genericName != null && validGN.IsMatch(genericName);
        }
    }

    /// <summary>
    /// The non-visual component that holds a component's generic names.
    /// </summary>
    public class GenericNameComponent : FrameworkElement, INonVisualComponent
    {
        public static readonly DependencyProperty GenericNameProperty = DependencyProperty.RegisterAttached(
            "GenericName", typeof(GenericName), typeof(GenericNameComponent));

        public static GenericName GetGenericName(UIElement element)
        {
            return (GenericName)element.GetValue(GenericNameProperty);
        }

        public static void SetGenericName(UIElement element, GenericName value)
        {
            element.SetValue(GenericNameProperty, value);
        }
    }

    /// <summary>
    /// Replaces generic names in an expression.
    /// </summary>
    internal static class GenericNameSyntax
    {
        private const string NamePattern = @"\$(_?\{[^,}]*\}|[-_A-Za-z0-9]+)";
        internal static readonly Regex Name = new Regex(NamePattern);
        private static readonly Regex NameOrSingleForm = new Regex(@"@GN\((?<single>" + NamePattern + @")\)|(?<name>" + NamePattern + ")");

        /// <summary>
        /// Replaces each generic name that lookup knows (lookup gives null otherwise); the single
        /// form @GN($NAME) as a whole when replaceSingleForm, else it is kept.
        /// </summary>
        internal static string Replace(string expression, Func<string, string> lookup, bool replaceSingleForm)
        {
            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }
            return NameOrSingleForm.Replace(expression, match =>
            {
                Group single = match.Groups["single"];
                if (single.Success && !replaceSingleForm)
                {
                    return match.Value;
                }
                string value = lookup(single.Success ? single.Value : match.Groups["name"].Value);
                return value ?? match.Value;
            });
        }
    }
}

// The host's Model and View namespaces are imported by Common/ReplaceGNType.cs; nothing in them is used.
namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Model
{
    internal static class NamespaceMarker { }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.View
{
    internal static class NamespaceMarker { }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common
{
    public class GenericNameBindingInfo
    {
        public string GenericName { get; set; }
        public string InitialValue { get; set; }
        public bool IsTreatAsCharacter { get; set; }
        public bool IsCurrentData { get; set; }
        public string InitialResolvedValue { get; set; }
    }

    public static class ExpressionHelper
    {
        /// <summary>
        /// Replaces each generic name of the expression by its binding's resolved value; the
        /// single form @GN($NAME) only when replaceSingleGN.
        /// </summary>
        public static string ReplaceGN(string expression, Dictionary<string, GenericNameBindingInfo> bindings, bool replaceSingleGN)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return expression;
            }
            var byName = new Dictionary<string, GenericNameBindingInfo>(bindings, StringComparer.InvariantCultureIgnoreCase);
            return GenericNameSyntax.Replace(expression, name =>
            {
                GenericNameBindingInfo info;
                return byName.TryGetValue(name, out info) ? info.InitialResolvedValue ?? string.Empty : null;
            }, replaceSingleGN);
        }
    }
}

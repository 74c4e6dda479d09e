// Stand-in for the host's name and syntax rules, which can't be had here.
// A tag starts with a letter, a digit or '%' and goes on with letters, digits, '-', '_' and '@';
// an overview tag or window name has letters, digits, '-' and '_' and starts with a letter or a
// digit; a process data item is TAG.ITEM, a recipe data item UNIT.RECIPE.ITEM, where an item has
// letters, digits, '_', '#' and '%'.
using System.Text.RegularExpressions;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Common.Utilities
{
    public static class ValidationHelper
    {
        private const string Tag = @"[%A-Za-z0-9][-_@A-Za-z0-9]*";
        private const string Item = @"[A-Za-z0-9_#%]+";
        private static readonly Regex tagName = new Regex("^" + Tag + "$");
        private static readonly Regex overviewTag = new Regex(@"^[A-Za-z0-9][-_A-Za-z0-9]*$");
        private static readonly Regex processDataItem = new Regex("^" + Tag + @"\." + Item + "$");
        private static readonly Regex recipeDataItem = new Regex("^" + Tag + @"\." + Tag + @"\." + Item + "$");

        public static bool IsValidTagName(string name) { return IsMatch(tagName, name); }

        public static bool IsValidOverviewTag(string name) { return IsMatch(overviewTag, name); }

        public static bool IsValidProcessDataItemVPSyntax(string dataItem) { return IsMatch(processDataItem, dataItem); }

        public static bool IsValidReceipeDataItemVPSyntax(string dataItem) { return IsMatch(recipeDataItem, dataItem); }

        /// <summary>As IsValidProcessDataItemVPSyntax, generic names standing for any text.</summary>
        public static bool IsValidProcessDataItemInBuilderVPSyntax(string dataItem)
        {
            return IsValidProcessDataItemVPSyntax(WithoutGenericNames(dataItem));
        }

        /// <summary>As IsValidReceipeDataItemVPSyntax, generic names standing for any text.</summary>
        public static bool IsValidReceipeDataItemInBuilderVPSyntax(string dataItem)
        {
            return IsValidReceipeDataItemVPSyntax(WithoutGenericNames(dataItem));
        }

        private static string WithoutGenericNames(string dataItem)
        {
            return dataItem == null ? null : GenericNameSyntax.Replace(dataItem, name => "G", true);
        }

        private static bool IsMatch(Regex rule, string text)
        {
            return text != null && rule.IsMatch(text);
        }
    }
}

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Common
{
    /// <summary>What an overview's target names.</summary>
    public enum TargetType
    {
        Process,
        Area,
        Plantgroup,
        Element
    }

    /// <summary>What an overview's first line shows (no value is read here).</summary>
    public enum FirstLineDisplayType
    {
    }

    public static class HISComponentsHelper
    {
        public static bool IsTagEmptyOrNull(string tagName)
        {
            return string.IsNullOrWhiteSpace(tagName);
        }
    }
}

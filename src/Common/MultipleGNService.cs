using System.Collections.Generic;
using System.Linq;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    /// <summary>
    /// Retrieves generic name and its evaluated value from the expression.
    /// </summary>
    internal static class MultipleGNService
    {
        private static readonly string genericNameSymbol = "$";

        /// <summary>
        /// Call valid multiple generic names from the expressions found from the provided component data.
        /// </summary>
        /// <param name="expressions">Expressions to validate.</param>
        /// <returns>Valid generic names</returns>
        public static IList<string> GetMultipleGenericNames(IEnumerable<string> expressions)
        {
            List<string> genericNames = new List<string>();
            foreach (string expression in expressions)
            {
                List<string> tags = new List<string>();
                // Tags are gathered per expression so every expression's own parse result is
                // filtered separately before being appended.
                DataItemServiceHelper.RetrieveTagNames(expression, tags, isTagNameCheck: true);
                // Trimming happens before the check so leading blanks do not hide the leading "$",
                // and the trimmed form is what gets stored.
                var validTags = (from item in tags
                                 where ContainsMultipleGenericNames(item.Trim())
                                 select item.Trim());

                genericNames.AddRange(validTags);
            }
            return genericNames;
        }

        /// <summary>
        /// Extracts the dataitem from the expressions with function.
        /// </summary>
        public static IEnumerable<string> RetrieveDataItems(IEnumerable<string> expressions)
        {
            // Function wrappers such as @CurrentData(...) are stripped first so the inner data
            // item, not the whole call, reaches the replacer.
            IEnumerable<string> parsedDataItems = GetFunctionParameters(expressions);
            return SingleGNReplacer.RetrieveDataItems(parsedDataItems);
        }

        private static IEnumerable<string> GetFunctionParameters(IEnumerable<string> expressions)
        {
            // This variable is shared by every lambda call and is only read right after a
            // successful match sets it, so a leftover value from an earlier expression is never
            // returned.
            string dataitem = string.Empty;
            // Deferred: the lambda runs each time the result is enumerated, not here.
            return expressions.Select(expression =>
            {
                return DataLinkFunctions.HasDataItemInSupportedFunction(expression, ref dataitem) ? dataitem : expression;
            }
            );
        }
        /// <summary>
        /// Determines whether the string starts with the generic name symbol and contains it again later.
        /// For example: $GN1$GN2$GN3$ - should return true
        /// </summary>
        private static bool ContainsMultipleGenericNames(string item)
        {
            // The search starts at index 1 so the leading "$" is not counted twice; "$A$" is true,
            // "$A" and "$" are false.
            return (!string.IsNullOrEmpty(item) && item.Length > 1) &&
                    (item.StartsWith(genericNameSymbol, System.StringComparison.OrdinalIgnoreCase) &&
                    (item.IndexOf(genericNameSymbol, 1, System.StringComparison.OrdinalIgnoreCase) > 0));
        }
    }
}

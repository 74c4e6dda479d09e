using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics.CodeAnalysis;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// Extracts data items from binding values, leaving out character bindings and bindings that
    /// wrap a supported DataLink function.
    /// </summary>
    class SingleGNReplacer
    {
        #region Regular Expression
        /// <summary>
        /// Splits "a" + "b" into parts at each '+' and removes surrounding whitespace.
        /// </summary>
        static Regex regexEvaluateBindingValueSplitter = new Regex(@"\s*[+]\s*");
        static Regex regexEvaluateBindingTokenChecker = new Regex("^\".*\"$");
        static Regex regexEvaluateBindingValueReplace = new Regex("^\"(.*)\"$");
        #endregion Regular Expression

        /// <summary>
        /// Nested generic names in a binding value are replaced with this marker, so AntlrHelper
        /// can tell them apart from real data items.
        /// </summary>
        static string dummyBindingForRecursiveGN = GrEngineeringInfoConstants.ResCountPrefix + "singlegn";

        /// <summary>
        /// Returns the Data items with gn tags replaced with binding values
        /// </summary>
        /// <param name="gnBindingList">List of gn bindings</param>
        /// <returns>List of gn tags with replaced binding values</returns>
        public static IEnumerable<string> ReplaceDataItems(IEnumerable<GNBindingReadOnly> gnBindingList)
        {
            IList<GNBindingReadOnly> dataItemBindings = FilterForTargetBindingValues(gnBindingList);
            IList<string> replacedList = new List<string>();
            foreach (GNBindingReadOnly gnBinding in dataItemBindings)
            {
                string replaceExpression = GNReplacer.ReplaceBindingValues(gnBinding.Value, dummyBindingForRecursiveGN);
                replacedList.Add(replaceExpression);
            }

            return RetrieveDataItems(replacedList);
        }

        /// <summary>
        /// Gets the data items in the respective expressions by evaluating the same.
        /// </summary>
        /// <param name="expressions">The expression from which the function refers/ other data itms refers.</param>
        /// <returns>List of data items referred by analysing the expression</returns>
        public static List<string> RetrieveDataItems(IEnumerable<string> expressions)
        {
            List<string> dataItem = new List<string>();
            foreach (string expression in expressions)
            {
                string evaluatedExpression = EvaluateBindingValue(expression);
                dataItem.AddRange(AntlrHelper.RetrieveDataItems(evaluatedExpression, dummyBindingForRecursiveGN));
            }

            return dataItem;
        }

        /// <summary>
        /// Evaluates the binding value in the modifier.
        /// </summary>
        /// <param name="value">The value.</param>
        private static string EvaluateBindingValue(string value)
        {
            string evalString = string.Empty;
            if (value.Equals(string.Empty))
            {
                return value;
            }

            string[] splitBindingValue = regexEvaluateBindingValueSplitter.Split(value);
            // Joined only when there is more than one part and the first part is a quoted
            // literal; "FIC" + "100.PV" becomes FIC100.PV, while A.PV + B.PV stays an expression.
            if (splitBindingValue.Length > 1 && regexEvaluateBindingTokenChecker.IsMatch(splitBindingValue[0]))
            {
                foreach (string expilicitToken in splitBindingValue)
                {
                    // Quotes are removed from each part before joining: "A" becomes A.
                    evalString = evalString + regexEvaluateBindingValueReplace.Replace(expilicitToken, "$1");
                }

                value = evalString;
            }

            return value;
        }

        /// <summary>
        /// Filters the binding value excluding DataLink specific and character bindings
        /// </summary>
        /// <param name="gnBindings">possible generic name bindings</param>
        /// <returns>limited generic name bindings</returns>
        private static IList<GNBindingReadOnly> FilterForTargetBindingValues(
            IEnumerable<GNBindingReadOnly> gnBindings)
        {
            IList<GNBindingReadOnly> gnbindingWithDataItems =
                new List<GNBindingReadOnly>();

            foreach (GNBindingReadOnly gnBinding in gnBindings)
            {
                if (gnBinding == null || gnBinding.IsTreatAsChar || string.IsNullOrEmpty(gnBinding.Value) || DataLinkFunctions.TryGetDataItemInsideSupportedFunction(gnBinding.Value) != null)
                {
                    continue;
                }

                gnbindingWithDataItems.Add(gnBinding);
            }
            return gnbindingWithDataItems;
        }
    }
}

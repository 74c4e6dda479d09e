/*
 * Pulls the data item out of data-link function expressions such as @CurrentData(...) or
 * @Property(...). Each public method matches the whole expression against an anchored regular
 * expression to learn the function name. GetFunctionContent then chooses how to cut the parameter
 * out through DataLinkStaticHelper, based on that name. HasDataItemInSupportedFunction builds on
 * the supported-function variant and also requires the extracted text to pass the process or
 * recipe data item syntax checks.
 */
using System;
using System.Text.RegularExpressions;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Common.Utilities;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    internal static class DataLinkFunctions
    {  
        /// <summary>
        /// Determines the dataitem inside the @CurrentData() and @InitialData() functions.
        /// </summary>
        public static FunctionData TryGetDataItemInsideSupportedFunction(string functionExpression)
        {
            string functionName = string.Empty;
            // The function group is optional, so "@(X)" also matches, with an empty name, which
            // GetFunctionContent maps to empty content.
            string pattern = @"^@(?<function>(InitialData|CurrentData)?)\((?<item>.*?)\)$";
            if (!string.IsNullOrEmpty(functionExpression))
            {
                functionExpression = functionExpression.Trim();
            }
            MatchCollection matchCollection = Regex.Matches(functionExpression, pattern);

            if (matchCollection.Count == 0)
            {
                // Any text that is not one whole function call, such as "TAG.PV" or
                // "@CurrentData(A)+1", gives null.
                return null;
            }         
            // Both ends are anchored and Multiline is not set, so there is at most one match, and
            // the loop only reads its function name.
            foreach (Match m in matchCollection)
            {
                functionName = m.Groups["function"].Value.Trim();
            }
            return new FunctionData(GetFunctionContent(functionExpression, functionName),functionName);
        }

        /// <summary>
        /// Determines the dataitem inside a function expression.
        /// </summary>
        public static FunctionData TryGetDataItemInsideFunction(string functionExpression)
        {
            string functionName = string.Empty;
            bool is2Param = false;
            string pattern = @"^@(?<function>\w+?)\((?<item>.*?)\)$";
            // The raw expression is matched without trimming, so surrounding whitespace makes the
            // anchored match fail and null is returned.
            MatchCollection matchCollection = Regex.Matches(functionExpression, pattern);
            // Matches only Property or Dialog calls whose parameters contain a comma. For
            // "@Property(TAG.PV,COLOR)" the function group is "Property" and is2Param becomes
            // true.
            string twoParamPattern = @"(?<=@(?<function>(Property|Dialog)?)\()(?<item>.+),([^]]+)(?=\))";
            if (matchCollection.Count == 0)
            {
                return null;
            }
            foreach (Match m in matchCollection)
            {
                Match twoParamFunctionMatch = Regex.Match(m.Value, twoParamPattern);
                if (twoParamFunctionMatch.Success)
                {
                    functionName = twoParamFunctionMatch.Groups["function"].Value.Trim();
                    is2Param = true;
                }
                else
                {
                    functionName = m.Groups["function"].Value.Trim();
                }
            }
            return new FunctionData(GetFunctionContent(functionExpression, functionName, is2Param), functionName);
        }

        /// <summary>
        /// Determines whether the expression contains dataitem in supported functions.
        /// </summary>
        public static bool HasDataItemInSupportedFunction(string expression, ref string dataItem)
        {
            FunctionData extractedValue = TryGetDataItemInsideSupportedFunction(expression);

            if (extractedValue != null)
            {
                string parameter = extractedValue.DataItemInsideFunction;
                if (ValidationHelper.IsValidProcessDataItemVPSyntax(parameter) ||
                    ValidationHelper.IsValidReceipeDataItemVPSyntax(parameter))
                {
                    // dataItem is written only on success, so on false the caller's value is left
                    // as it was.
                    dataItem = parameter;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Two-parameter Dialog calls and all Property calls keep only the first parameter returned
        /// by ExtractFunctionParameter. Single-parameter Dialog and the three data functions strip
        /// start and end quotes. Any other name, including an empty one, gives an empty string.
        /// Property takes the first parameter whether or not is2Param is set.
        /// </summary>
        private static string GetFunctionContent(string functionExpression, string functionName, bool is2Param = false)
        {
            string content = string.Empty;
            switch (functionName)
            {
                case "Dialog":
                    if (is2Param)
                    {
                        content = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(functionExpression), DataLinkConstants.FunctionParameterSeparator)[0];
                    }
                    else
                    {
                        content = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(functionExpression));
                    }
                    break;
                case "Data":
                case "InitialData":
                case "CurrentData":
                    content = DataLinkStaticHelper.RemoveStartEndQuotes(DataLinkStaticHelper.GetFunctionContent(functionExpression));
                    break;
                case "Property":
                    content = DataLinkStaticHelper.ExtractFunctionParameter(DataLinkStaticHelper.GetFunctionContent(functionExpression), DataLinkConstants.FunctionParameterSeparator)[0];
                    break;
                default:
                    content = string.Empty;
                    break;
            }
            return content;
        }
    }
}

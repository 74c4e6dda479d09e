using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics.CodeAnalysis;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// Class to replace GN to their binding values
    /// </summary>
    internal class GNReplacer
    {
        /// <summary>
        /// generator to get binding value when binding is not found in XML
        /// </summary>
        private GNBindingGenerator BindingGenerator { get; set; }

        /// <summary>
        /// Resolves binding sets per component; supplied by the caller and shared, so every method
        /// here reads the same resolved data.
        /// </summary>
        private GNBindingResolver BindingResolver { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resolver">binding resolver</param>
        public GNReplacer(GNBindingResolver resolver)
        {
            BindingGenerator = new GNBindingGenerator();
            BindingResolver = resolver;
        }

        /// <summary>
        /// get the bindings of the given generic names from the default set
        /// </summary>
        /// <param name="genericNames">generic names whose bindings are retrieved</param>
        /// <param name="componentID">component id</param>
        /// <returns></returns>
        public IEnumerable<GNBindingReadOnly> GetGNBindingsForDefaultSet(IEnumerable<string> genericNames, uint componentID)
        {
            IList<GNBindingReadOnly> gnBindingList = new List<GNBindingReadOnly>();
            // One entry is added per requested name, in order, including repeats; a name missing
            // from the set adds whatever the indexer returns, so callers should expect null
            // entries.
            QueryBindingSet qBindSet = BindingResolver.GetResolvedBindings(componentID);   
            foreach (var item in genericNames)
            {
                gnBindingList.Add(qBindSet[item]);
            }

            return gnBindingList;
        }

        /// <summary>
        /// get the bindings of the given generic names from all binding sets
        /// </summary>
        /// <param name="genericNames">generic names whose bindings are retrieved</param>
        /// <param name="componentID">component id</param>
        /// <returns></returns>
        public IEnumerable<GNBindingReadOnly> GetGNBindingsForAllSets(IEnumerable<string> genericNames, uint componentID)
        {
            List<GNBindingReadOnly> gnBindingList = new List<GNBindingReadOnly>();
            // Output is grouped by binding set: for 2 sets and 3 names the list holds 6 entries,
            // set one's three first.
            foreach (var aBindSet in BindingResolver.GetResolvedBindingsForAllSets(componentID))
            {
                foreach (var item in genericNames)
                {
                    gnBindingList.Add(aBindSet[item]);
                }
            }

            return gnBindingList;
        }

        /// <summary>
        /// get all bindings of all generic names and replace the bindings for each expression
        /// </summary>
        /// <param name="windowNames">expression like A@GN($ABC) to replace ABC by its binding values</param>
        /// <param name="componentID">component id</param>
        /// <returns></returns>
        public IEnumerable<string> ReplaceTagOrWindowNamesForAllSets(IEnumerable<string> windowNames, uint componentID)
        {
            // Each set yields one replaced string per input name, so with 3 sets and 2 names the
            // result has 6 strings in set-major order.
            IEnumerable<QueryBindingSet> queryBindingSetList = BindingResolver.GetResolvedBindingsForAllSets(componentID);
            List<string> replacedExpressions = new List<string>();

            foreach (var aBindSet in queryBindingSetList)
            {
                foreach (var name in windowNames)
                {
                    IDictionary<string, GNBindingReadOnly> gnBindings =
                        GetBindingValuesForEachExpression(aBindSet, name);
                    string replacedName = ReplaceExpression(name, gnBindings);
                    replacedExpressions.Add(replacedName);
                }
            }

            // With no binding sets nothing is replaced, and the original names are returned
            // unchanged rather than an empty list.
            return replacedExpressions.Count == 0 ? windowNames : replacedExpressions;
        }

        /// <summary>
        /// Normalizes and replaces the data items
        /// </summary>
        /// <param name="dataItems">expression like A@GN($ABC) to replace ABC by its binding values</param>
        /// <param name="componentID">component id</param>
        /// <returns></returns>
        public IEnumerable<string> NormalizeBindingValuesAndReplaceDataItems(IEnumerable<string> dataItems, uint componentID)
        {
            // remove false binding values
            IList<string> replacedExpressions = new List<string>();
            QueryBindingSet qBindSet = BindingResolver.GetResolvedBindings(componentID);
            // Normalizing first means unbound or empty generic names get generated values, so no
            // placeholder is replaced with an empty string.
            qBindSet = GetNormalizedBindingValuesForDataItem(qBindSet, componentID);
            foreach (var item in dataItems)
            {
                IDictionary<string, GNBindingReadOnly> gnBindings = GetBindingValuesForEachExpression(qBindSet, item);
                string expression = ReplaceExpression(item, gnBindings);
                // Trimmed because a replacement can leave leading or trailing spaces that would
                // make equal data items compare unequal. A failed replacement (null) is left out.
                if (expression != null)
                {
                    replacedExpressions.Add(expression.Trim());
                }
            }
            return replacedExpressions;
        }

        /// <summary>
        /// This function replaces the GN(random tag) and replaces/keeps (depending on the replacType)
        /// the generic name based on the algorithm Executed for the specific template (common expression)
        /// </summary>
        /// <param name="expressions"></param>
        /// <param name="componentID"></param>
        /// <param name="replaceType"></param>
        /// <returns></returns>
        public IEnumerable<string> NormalizeAndReplaceExpressions(IEnumerable<string> expressions, uint componentID, ReplaceGNType replaceType)
        {
            // remove false binding values
            IList<string> replacedExpressions = new List<string>();
            QueryBindingSet qBindSet = BindingResolver.GetResolvedBindings(componentID);
            qBindSet = GetNormalizedBindingValuesForDataItem(qBindSet, componentID);
            foreach (var expression in expressions)
            {
                IDictionary<string, GNBindingReadOnly> gnBindings = GetBindingValuesForEachExpression(qBindSet, expression);
                // Generic names are replaced before normalization; NormalizeExpression then works
                // only on the single @GN($...) forms still left in the result.
                string replacedExpr = ReplaceGN(expression, gnBindings);
                replacedExpr = NormalizeExpression(replacedExpr, gnBindings, replaceType);
                replacedExpressions.Add(replacedExpr);
            }
            return replacedExpressions;
        }
        /// <summary>
        /// This function takes all the expressions as input and extracts all the single gn's present within them i.e., @GN($ABC)
        /// The format to identify them is $GN($GenericName)
        /// </summary>
        /// <param name="expressions">Expressions from which the single generic names needs to be retrieved and extracts all the single gn's present within them i.e., @GN($ABC)</param>
        /// <returns>All the single Generic Names without @GN operator specified within the expressions are extracted and returned</returns>
        public static IList<string> GetSingleGenericNames(IEnumerable<string> expressions)
        {
            var replacedExpressions = new List<string>();

            foreach (var expression in expressions)
            {
                // The empty string is used as the dummy binding for every name, so replacement
                // keeps only the surviving single @GN($...) forms for the regex pass.
                var gnBindings = GetDummyBindingValues(GNParser.ParseGN(new List<string> { expression }, isMarkChar: true), string.Empty);
                var replacedExpr = ReplaceGN(expression, gnBindings);
                replacedExpressions.Add(replacedExpr);
            }

            var singleGNs = new List<string>();
            foreach (var expr in replacedExpressions)
            {
                // Only the keys, the names with $ and without the @GN wrapper, are collected;
                // duplicates across expressions are kept.
                singleGNs.AddRange(GetSingleGNsFromExpression(expr).Keys);
            }
            return singleGNs;
        }

        /// <summary>
        /// Returns the replaced expression
        /// </summary>
        /// <param name="expression">Expression in which binding values needs to be replaced</param>
        /// <param name="replace">Value to which the genericnames to be replaced</param>
        /// <returns>Expression with its GN replaced with binding values</returns>
        public static string ReplaceBindingValues(string expression, string replace)
        {
            var gnBindings = GetDummyBindingValues(GNParser.ParseGN(new List<string> { expression }, isMarkChar: true), replace);
            return ReplaceGN(expression, gnBindings);
        }

        #region Private

        /// <summary>
        /// get all generic names of an expression and from given QueryBindingSet get their associated binding
        /// all gn's bindings are not retrieved at once because it is not known until this point that
        /// which gn's are important for this expression
        /// </summary>
        /// <param name="qBindSet">query binding set returned from GNBindingResolver</param>
        /// <param name="expression">expression to replace gn by bindings</param>
        /// <returns>dictionary where key is generic name(GN) and value is GNBinding object, null if no GN exists</returns>
        private static IDictionary<string, GNBindingReadOnly> GetBindingValuesForEachExpression(
            QueryBindingSet qBindSet, string expression)
        {
            IDictionary<string, GNBindingReadOnly> gnBindings = new Dictionary<string, GNBindingReadOnly>();
            if (string.IsNullOrEmpty(expression))
            { return gnBindings; }

            // The expression is parsed on its own, so only names it actually uses are looked up in
            // the binding set.
            var gnNames = GNParser.ParseGN(new List<string> { expression }, isMarkChar: true);
            if ((gnNames == null) || (gnNames.Count == 0))
            { return gnBindings; }

            foreach (string gnName in gnNames)
            {
                GNBindingReadOnly gnBinding = qBindSet[gnName];
                // A name used twice in one expression is looked up again, but only the first
                // binding is kept.
                if (!gnBindings.ContainsKey(gnName))
                {
                    gnBindings.Add(gnName, gnBinding);
                }
            }

            return gnBindings;
        }

        /// <summary>
        /// all generic names that are used in modifier collection will be present in binding xml
        /// but all generic names present in binding xml will not be used in modifier collection
        /// so, for all generic name, of which, binding is not present or not valid(empty) the binding is results into generic
        /// name (variable with prefix _). 
        /// for generic names, which are like _webAddress|||ABC then, resulting QueryBindingSet is cloned,
        /// For generic names - which are like IA.EV.Encoding.DynamicData(webAddress)
        /// they are replaced with available dataItem(webAddress)
        /// </summary>
        /// <param name="qBindSet"></param>
        private QueryBindingSet GetNormalizedBindingValuesForDataItem(QueryBindingSet qBindSet, uint componentID)
        {
            List<GNBindingReadOnly> dynamicNameList = new List<GNBindingReadOnly>();
            // Every generic name of the component is visited, not just those in the set, so names
            // with no binding entry still get a value.
            foreach (var gnName in BindingResolver.GetGenericNames(componentID))
            {
                GNBindingReadOnly gnBinding = qBindSet[gnName];
                if (gnBinding == null || String.IsNullOrEmpty(gnBinding.Value))
                {
                    // A missing or empty binding is replaced by a generated value marked as
                    // character data, so later steps treat it as literal text.
                    string bindingValue = BindingGenerator.GetBindingValue(gnName);
                    GNBindingReadOnly newGNBindingValue =
                        new GNBindingReadOnly(gnName, bindingValue, true);
                    dynamicNameList.Add(newGNBindingValue);
                }
                else if (!gnBinding.IsTreatAsChar)
                {
                    FunctionData functionData = DataLinkFunctions.TryGetDataItemInsideSupportedFunction(gnBinding.Value);
                    if (functionData != null)
                    {
                        // The function name and its inner data item are joined, with item
                        // separators turned into underscores, giving a single token in place of
                        // the function call.
                        string functionBindingValue = functionData.FunctionName +
                            functionData.DataItemInsideFunction.Replace(GrEngineeringInfoConstants.ItemSeparator, '_');
                        GNBindingReadOnly functionGNBindingValue =
                            new GNBindingReadOnly(gnName, functionBindingValue, gnBinding.IsTreatAsChar);
                        dynamicNameList.Add(functionGNBindingValue);
                    }
                }
            }
            if (dynamicNameList.Count > 0)
            {

                // The resolver's set is cloned rather than changed, so other callers of the same
                // resolver still see the original bindings.
                return qBindSet.CloneAndUpdate(dynamicNameList);
            }
            return qBindSet;
        }

        /// <summary>
        /// replace gn in an expression for their binding values
        /// </summary>
        /// <param name="expression">expression like A@GN($ABC) to replace ABC by its binding values</param>
        /// <param name="GNBindings">dictionary where key is generic name(GN) and value is GNBinding object</param>
        /// <returns>replace expression by binding values</returns>
        private static string ReplaceExpression(string expression, IDictionary<string, GNBindingReadOnly> GNBindings)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return expression;
            }

            string replacedExpression=string.Empty;

            Dictionary<string, string> hashReplace = new Dictionary<string, string>();

            foreach (var gnBind in GNBindings)
            {
                // A null binding is replaced with an empty string, so its generic name is removed
                // from the expression.
                hashReplace[gnBind.Key] = gnBind.Value == null ? string.Empty : gnBind.Value.Value;
            }
            try
            {
                // If the helper throws ArgumentNullException or TypeInitializationException, null
                // is returned instead of the expression; callers that trim the result must allow
                // for that.
                replacedExpression = new OverviewTagHelper().ReplaceGNView(expression, hashReplace);
            }
            catch (ArgumentNullException)
            {
                replacedExpression = null;
            }
            catch (TypeInitializationException)
            {
                replacedExpression = null;
            }

            return replacedExpression;
        }

        /// <summary>
        /// Parses each expression to get single generic name(marked with $ before name, like $ABC) in an expression
        /// Replacing GNs here, because some times result comes as $(ABC) and with dynamic gn creation logic
        /// the output is $_{ABC} and this method provides $ABC and $_{ABC} both, from the list.
        /// The same logic is applied to GNB.
        /// </summary>
        /// <param name="expression">expression to search for GN</param>
        /// <returns>dictionary where key is generic name without $ and value with $</returns>

        private static IDictionary<string, string> GetSingleGNsFromExpression(string expression)
        {
            IDictionary<string, string> singleGNs = new Dictionary<string, string>();
            // Matches @GN($NAME) where the name is letters, digits, '-' or '_', and a leading '_'
            // is not followed by '{'.
            string namePattern = @"@GN\((?<singleGN>\$(_(?!{)|(?![{_]))[-_a-zA-Z0-9]*)\)";
            // Matches the brace form @GN(${...}) or @GN($_{...}) with no comma inside the braces,
            // the form produced by dynamic generic-name creation.
            string bracePattern = @"@GN\((?<singleGN>\$_?{([^,}]*})?)\)";
            foreach (Match match in Regex.Matches(expression, namePattern))
            {
                string singleGN = match.Groups["singleGN"].Value.Trim();
                // Key is the $-prefixed name and value the whole @GN(...) text; when a name
                // appears twice, the last match wins.
                singleGNs[singleGN] = match.Value.Trim();
            }

            foreach (Match match in Regex.Matches(expression, bracePattern))
            {
                string singleGN = match.Groups["singleGN"].Value.Trim();
                singleGNs[singleGN] = match.Value.Trim();
            }
            return singleGNs;
        }

        /// <summary>
        /// returns dummy bindings for given generic names (replaces bindings with string provided in replace param)
        /// </summary>
        /// <param name="genericNames">list of generic names to bind</param>
        /// <param name="replace">bindings are replaced with this string</param>
        private static Dictionary<string, GNBindingReadOnly> GetDummyBindingValues(ICollection<string> genericNames,
                                                                                   string replace)
        {
            // Keys ignore case, so $abc and $ABC share one dummy binding and only the first
            // spelling is kept.
            var GNBindings = new Dictionary<string, GNBindingReadOnly>(StringComparer.InvariantCultureIgnoreCase);
            foreach (string gN in genericNames)
            {
                if (!GNBindings.ContainsKey(gN))
                {
                    // Dummy bindings are not treated as character data, so the replace string is
                    // inserted as an expression value.
                    GNBindings.Add(gN, new GNBindingReadOnly(gN, replace, false));
                }
            }
            return GNBindings;
        }

        /// <summary>
        /// replace gn in an expression for their binding values
        /// </summary>
        /// <param name="expression">expression like A@GN($ABC) to replace ABC by its binding values</param>
        /// <param name="bindingValuesForEachExpression">dictionary where key is generic name(GN) and value is GNBinding object</param>
        /// <returns></returns>
        private static string ReplaceGN(string expression, IDictionary<string, GNBindingReadOnly> bindingValuesForEachExpression)
        {
            var gnBindingValues = CreateGenericNameBindingInfoDictionary(bindingValuesForEachExpression);

            return ExpressionHelper.ReplaceGN(expression, gnBindingValues, false);
        }

        /// <summary>
        /// Creates the GenericNameBindingInfo dictionary based on the GNBindingReadOnly dictionary
        /// </summary>
        /// <param name="gnValues">GN Values dictionary with gn name and its corresponding value</param>
        /// <returns>Dictionary of GenericNameBindingInfo with gn name as key </returns>
        private static Dictionary<string, GenericNameBindingInfo> CreateGenericNameBindingInfoDictionary(IDictionary<string, GNBindingReadOnly> gnValues)
        {
            var gnDictionary = new Dictionary<string, GenericNameBindingInfo>();

            foreach (var gnItem in gnValues)
            {
                var tempGnBindingInfo = new GenericNameBindingInfo();
                tempGnBindingInfo.GenericName = gnItem.Key;
                tempGnBindingInfo.InitialValue = gnItem.Value == null ? string.Empty : gnItem.Value.Value;
                // A null binding is treated as character data, with an empty initial value.
                tempGnBindingInfo.IsTreatAsCharacter = gnItem.Value == null || gnItem.Value.IsTreatAsChar;
                tempGnBindingInfo.IsCurrentData = false;
                tempGnBindingInfo.InitialResolvedValue = tempGnBindingInfo.InitialValue;

                gnDictionary[gnItem.Key] = tempGnBindingInfo;
            }
            return gnDictionary;
        }
        /// <summary>
        /// normalize the replaceExpression based on the normalizeType
        /// 
        /// </summary>
        /// <param name="replacedExpr">Replaced expression</param>
        /// <param name="bindingValuesForEachExpression">gencernic name bindings for the given expression</param>
        /// <param name="replaceType">replace type to determine whether to hard-normalize or not</param>
        /// <returns></returns>
        private string NormalizeExpression(string replacedExpr, IDictionary<string, GNBindingReadOnly> bindingValuesForEachExpression, ReplaceGNType replaceType)
        {
            // The default enum value means the expression is returned without normalization.
            if (default(ReplaceGNType) == replaceType)
            {
                return replacedExpr;
            }

            IDictionary<string, string> singleGNs = GetSingleGNsFromExpression(replacedExpr);
            if (singleGNs.Count == 0)
            {
                return replacedExpr;
            }

            string expressionAfterReplace = replacedExpr;

            List<string> keys = singleGNs.Keys.ToList();
            // Reverse-ordinal order replaces longer names before their prefixes: $ABC1 is handled
            // before $ABC, so replacing $ABC cannot corrupt @GN($ABC1).
            keys.Sort();
            keys.Reverse();
            foreach (string key in keys)
            {
                GNBindingReadOnly gnBind;
                if (bindingValuesForEachExpression.TryGetValue(key, out gnBind))
                {
                    if (gnBind == null)
                    {
                        // A key present in the map with a null binding is replaced with empty
                        // text.
                        gnBind = new GNBindingReadOnly(key, string.Empty, true);
                    }
                    if (replaceType == ReplaceGNType.ReplaceDirectly)
                    {
                        // Normalize the single gn's in the expression with the bindings
                        expressionAfterReplace = expressionAfterReplace.Replace(singleGNs[key], gnBind.Value);
                    }
                }
            }
            return expressionAfterReplace;
        }
        #endregion
    }
}

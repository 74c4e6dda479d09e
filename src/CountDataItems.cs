/*
 * Counts the distinct valid data items that a graphic's extracted data refers to and adds them to
 * the shared result. ExecuteConcurrentTask builds a GNReplacer from the extraction's binding
 * resolver. Five categories are then processed per component ID: normal data items, single generic
 * names, multiple generic names, color-blink data items and alarm-blinking modifier expressions.
 * For each category, generic names are replaced, the output is filtered by a rule specific to that
 * category, and the survivors are pooled in one UniqueItemsHolder. The replacer is kept in a
 * field, so it must be assigned before any of the per-category helpers run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Common.Utilities;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    class CountDataItems : ConcurrentTask<ExtractedData, PopulateResultData>
    {
        /// <summary>
        /// Assigned again on each ExecuteConcurrentTask call. Every ReplaceAndValidate helper reads
        /// it, so those helpers only work after ExecuteConcurrentTask has set it.
        /// </summary>
        private GNReplacer gnReplacer;
        protected override void ExecuteConcurrentTask(ExtractedData extractedData, PopulateResultData result)
        {
            gnReplacer = new GNReplacer(extractedData.BindingResolver);
            IEnumerable<string> validatedDataItems = ReplaceAndValidateAllDataItems(extractedData);

            // The holder's UniqueItems is passed on only when it is not null; otherwise nothing is
            // added to the result.
            if (validatedDataItems != null)
            {
                result.Add(validatedDataItems);
            }
        }

        /// <summary>
        /// Each dictionary key is a component ID, which the replacer uses to resolve that
        /// component's bindings. The categories are processed in a fixed order, and all their
        /// outputs go into the same holder, so one item found in several categories ends up in a
        /// single pool.
        /// </summary>
        private IEnumerable<string> ReplaceAndValidateAllDataItems(ExtractedData extractedData)
        {
            UniqueItemsHolder uniqueDataItems = new UniqueItemsHolder();
            foreach (KeyValuePair<UInt32, IEnumerable<string>> item in extractedData.DataItems)
            {
                IList<string> validDataItems = ReplaceAndValidateNormalDataItems(item.Value, item.Key);
                uniqueDataItems.Add(validDataItems);
            }

            foreach (KeyValuePair<UInt32, IEnumerable<string>> item in extractedData.SingleGenericNames)
            {
                IList<string> validDataItems = ReplaceAndValidateSingleGN(item.Value, item.Key);
                uniqueDataItems.Add(validDataItems);
            }

            foreach (KeyValuePair<UInt32, IEnumerable<string>> item in extractedData.MultipleGenericNames)
            {
                IList<string> validDataItems = ReplaceAndValidateMultipleGN(item.Value, item.Key);
                uniqueDataItems.Add(validDataItems);
            }

            foreach (KeyValuePair<UInt32, IEnumerable<string>> item in extractedData.ColorBlinkDataItems)
            {
                IList<string> validDataItems = ReplaceAndValidateColorBlinkDataItems(item.Value, item.Key);
                uniqueDataItems.Add(validDataItems);
            }

            foreach (KeyValuePair<uint, IEnumerable<string>> item in extractedData.ModifierBlinkingExpression)
            {
                IList<string> validDataItems = ReplaceAndValidateAlarmBlinkingExpression(item.Value, item.Key);
                uniqueDataItems.Add(validDataItems);
            }

            return uniqueDataItems.UniqueItems;
        }

        /// <summary>
        /// Function-wrapped items are first reduced to the data item they wrap, or emptied for
        /// property functions. Bindings are then normalized and generic names replaced for this
        /// component before the syntax check.
        /// </summary>
        private IList<string> ReplaceAndValidateNormalDataItems(IEnumerable<string> dataItems, uint componentID)
        {
            IList<string> preprocessedDataItems = new List<string>();
            foreach (string item in dataItems)
            {
                preprocessedDataItems.Add(GetPreprocessdDataItemForCounting(item));
            }

            IEnumerable<string> replacedDataItems = gnReplacer.NormalizeBindingValuesAndReplaceDataItems(preprocessedDataItems, componentID);

            return GetValidDataItems(replacedDataItems);
        }

        /// <summary>
        /// Single generic names are first resolved against the component's default binding set, and
        /// SingleGNReplacer then turns those bindings into data items.
        /// </summary>
        private IList<string> ReplaceAndValidateSingleGN(IEnumerable<string> singleGenericNames, uint componentID)
        {
            IEnumerable<string> replacedDataItems = SingleGNReplacer.ReplaceDataItems(gnReplacer.GetGNBindingsForDefaultSet(singleGenericNames, componentID));

            return GetValidDataItems(replacedDataItems);
        }

        /// <summary>
        /// Bindings are normalized and replaced for the component first, and MultipleGNService then
        /// derives the data items from the replaced values.
        /// </summary>
        private IList<string> ReplaceAndValidateMultipleGN(IEnumerable<string> multipleGenericNames, uint componentID)
        {
            IEnumerable<string> replacedDataItems = MultipleGNService.RetrieveDataItems(gnReplacer.NormalizeBindingValuesAndReplaceDataItems(multipleGenericNames, componentID));

            return GetValidDataItems(replacedDataItems);
        }

        /// <summary>
        /// Color-blink items are validated only by their tag part, which must be a valid tag name
        /// or overview tag, rather than by full data-item syntax.
        /// </summary>
        private IList<string> ReplaceAndValidateColorBlinkDataItems(IEnumerable<string> colorBlinkDataItems, uint componentID)
        {
            IEnumerable<string> replacedDataItems = gnReplacer.NormalizeBindingValuesAndReplaceDataItems(colorBlinkDataItems, componentID);

            return GetDataItemsWithValidTagOrWindowNames(replacedDataItems);
        }		
		
		/// <summary>
		/// Generic names stay as generic names during expression replacement (KeepAsGN). The
		/// expressions are then reduced to at most one blink data item each before the usual syntax
		/// check.
		/// </summary>
		private IList<string> ReplaceAndValidateAlarmBlinkingExpression(IEnumerable<string> alarmBlinkingExpression, uint componentID)
        {
            IEnumerable<string> evaluatedExpression = gnReplacer.NormalizeAndReplaceExpressions(alarmBlinkingExpression, componentID, ReplaceGNType.KeepAsGN);
            IList<string> availableAlarmBlinkDataItems = GetAlarmBlinkDataItems(evaluatedExpression);

            return GetValidDataItems(availableAlarmBlinkDataItems);
        }

        /// <summary>
        /// For each expression, only the first data item with valid process syntax counts: its tag
        /// plus the BlinkDataItem suffix is added, and the rest of that expression is skipped. For
        /// example, an expression that references two valid tags yields one entry, for the first of
        /// them. An expression with no valid process data item yields nothing.
        /// </summary>
        private IList<string> GetAlarmBlinkDataItems(IEnumerable<string> expressions)
        {
            IList<string> alarmBlinkDataItems = new List<string>();
            foreach (string expression in expressions)
            {
                Trace.WriteLine("expr="+ expression);
                IEnumerable<string> dataItems = AntlrHelper.RetrieveDataItems(expression);
                foreach (string dataItem in dataItems)
                {
                    if (ValidationHelper.IsValidProcessDataItemVPSyntax(dataItem))
                    {
                        String alarmBlinkTimer = GrEngineeringInfoHelper.ExtractTagFromDataItem(dataItem) + GrEngineeringInfoConstants.BlinkDataItem;
                        alarmBlinkDataItems.Add(alarmBlinkTimer);
                        break;
                    }
                }
            }
            return alarmBlinkDataItems;
        }

        /// <summary>
        /// Keeps an item if it has valid process or recipe data-item syntax. Input order is
        /// preserved, and duplicates are not removed here.
        /// </summary>
        private IList<string> GetValidDataItems(IEnumerable<string> dataItems)
        {
            IList<string> validDataItems = new List<string>();
            foreach (string dataItem in dataItems)
            {
                if (ValidationHelper.IsValidProcessDataItemVPSyntax(dataItem) || ValidationHelper.IsValidReceipeDataItemVPSyntax(dataItem))
                {
                    validDataItems.Add(dataItem);       
                }
            }

            return validDataItems;
        }

        private IList<string> GetDataItemsWithValidTagOrWindowNames(IEnumerable<string> dataItems)
        {
            IList<string> validDataItems = new List<string>();
            foreach (string dataItem in dataItems)
            {
                string tagFromDataItem = GrEngineeringInfoHelper.ExtractTagFromDataItem(dataItem);
                if (ValidationHelper.IsValidTagName(tagFromDataItem) || ValidationHelper.IsValidOverviewTag(tagFromDataItem))
                {
                    validDataItems.Add(dataItem);
                }
            }
            return validDataItems;
        }

        /// <summary>
        /// If the item is wrapped in a data-link function, the kind of function decides what is
        /// counted; otherwise the item is returned unchanged.
        /// </summary>
        private static string GetPreprocessdDataItemForCounting(string originalDataItem)
        {
            var dataItem = originalDataItem;
            var functionData = DataLinkFunctions.TryGetDataItemInsideFunction(originalDataItem);
            if (functionData != null)
            {
                if (functionData.IsProperty)
                {
                    // Property functions contribute no data item: the original item is replaced by
                    // an empty string.
                    dataItem = ""; //不要なもの
                }
                else if (functionData.IsDialog)
                {
                    // Dialog functions count the inner data item with the DialogDataItem suffix
                    // appended, which keeps them apart from a plain use of the same item.
                    dataItem = functionData.DataItemInsideFunction + GrEngineeringInfoConstants.DialogDataItem;
                }
                else
                {
                    dataItem = functionData.DataItemInsideFunction;
                }
            }
            return dataItem;
        }
    }
}

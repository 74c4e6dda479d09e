/*
 * Derives tag names from data items and checks tag names. GetTagNamesFromDataItems runs each data
 * item through GetPreprocessdDataItemForRegistering to unwrap a function call, then through
 * TryGetDataItemFromUnitNameRecipeData to shorten recipe items. It keeps only builder-syntax
 * process data items and cuts each one down to its tag with ExtractTagFromDataItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Common.Utilities;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    class GrEngineeringInfoHelper
    {
        public static bool IsValidTagName(string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                return false;
            }

            // Any occurrence of @BATCHID, in any letter case and at any position, rejects the
            // name.
            if (IsTagNameBatchID(tagName))
                return false;

            return ValidationHelper.IsValidTagName(tagName);
        }
        public static IList<string> GetTagNamesFromDataItems(IEnumerable<string> dataItems)
        {
            IList<string> tagNamesList = new List<string>();
            string tagNameFromDataItem = string.Empty;
            foreach (var dataItem in dataItems)
            {
                if (string.IsNullOrEmpty(dataItem))
                {
                    continue;
                }
                string parsedDataItem = GetPreprocessdDataItemForRegistering(dataItem);
                TryGetDataItemFromUnitNameRecipeData(ref parsedDataItem);
                if (ValidationHelper.IsValidProcessDataItemInBuilderVPSyntax(parsedDataItem))
                {
                    tagNameFromDataItem = ExtractTagFromDataItem(parsedDataItem);
                    // Duplicates are not removed; one tag is added per accepted data item.
                    tagNamesList.Add(tagNameFromDataItem);
                }
            }
            return tagNamesList;
        }
        /// <summary>
        /// Example: "FIC100.PV" gives "FIC100" and "A.B.PV" gives "A.B". A string with no
        /// separator, or whose only separator is its first character, is returned whole.
        /// </summary>
        public static string ExtractTagFromDataItem(string dataItem)
        {
            if (string.IsNullOrEmpty(dataItem))
            {
                return "";
            }
            string tag = dataItem;
            int lastIndex = dataItem.LastIndexOf(GrEngineeringInfoConstants.ItemSeparator);
            if (lastIndex > 0)
            {
                tag = dataItem.Substring(0, lastIndex);
            }
            return tag;
        }
        private static string GetPreprocessdDataItemForRegistering(string dataItem)
        {
            FunctionData functionParameter = DataLinkFunctions.TryGetDataItemInsideFunction(dataItem);
            if(functionParameter != null)
            {
                if(functionParameter.IsDialog)
                {
                    // When the extracted item is FIC100, the result is
                    // FIC100.GRINTERNAL_RESCNT_DIALOG, which still reduces to the tag FIC100
                    // later.
                    dataItem = functionParameter.DataItemInsideFunction + GrEngineeringInfoConstants.DialogDataItem;
                }
                else if (functionParameter.IsProperty)
                {
                    // Property items get the dummy data item suffix in the same way, so the
                    // extracted item still ends up as the tag.
                    dataItem = functionParameter.DataItemInsideFunction + GrEngineeringInfoConstants.DummyDataItem;
                    
                }
                else
                {
                    dataItem = functionParameter.DataItemInsideFunction;
                }
            }
            return dataItem;
        }
        /// <summary>
        /// Check wheather tagname is BATCHID or not.
        /// </summary>
        /// <param name="tagName"></param>
        private static bool IsTagNameBatchID(string tagName)
        {
            if (tagName.LastIndexOf(GrEngineeringInfoConstants.BatchID, StringComparison.CurrentCultureIgnoreCase) > -1)
            {
                return true;
            }
            return false;
        }
        private static bool TryGetDataItemFromUnitNameRecipeData(ref string dataItem)
        {
            if (!ValidationHelper.IsValidReceipeDataItemInBuilderVPSyntax(dataItem))
            {
                return false;
            }
            // Only recipe items with more than one separator are shortened, so "A.B.C" becomes
            // "A.B". The caller ignores the return value and uses the updated ref.
            if (dataItem.Count(dot => dot == GrEngineeringInfoConstants.ItemSeparator) > 1)
            {
                int index = dataItem.LastIndexOf(GrEngineeringInfoConstants.ItemSeparator);
                if (index > 0)
                {
                    dataItem = dataItem.Substring(0, index);
                    return true;
                }
            }
            return false;
        }
    }
}

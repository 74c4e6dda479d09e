using System;
using System.Collections.Generic;
using System.Linq;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Common.Utilities;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    #region Population Result Data

    /// <summary>
    /// Define class to store the population result data.
    /// </summary>
    class PopulateResultData
    {
        /// <summary>
        /// Accessor to access Data.
        /// </summary>
        internal IList<string> Data
        {
            get
            {
                return data;
            }
        }

        /// <summary>
        /// The data attribute.
        /// </summary>
        private List<string> data = new List<string>();

        /// <summary>
        /// Add data to list.
        /// </summary>
        /// <param name="items"></param>
        internal void Add(IEnumerable<string> items)
        {
            if (null != items)
            {
                data.AddRange(items);
            }
        }
    }

    /// <summary>
    /// Contain Modifiers, TotalModifiers
    /// </summary>
    class PopulateResultModifiers : PopulateResultData
    {
        /// <summary>
        /// Kept separate from TotalModifiers; each list is filled only through its own Add method.
        /// </summary>
        internal IList<string> Modifiers
        {
            get
            {
                return modifiers;
            }
        }

        internal IList<string> TotalModifiers
        {
            get
            {
                return totalModifiers;
            }
        }

        private List<string> modifiers = new List<string>();
        private List<string> totalModifiers = new List<string>();

        internal void AddTotalModifiers(IEnumerable<string> expressions)
        {
            if (null != expressions)
            {
                totalModifiers.AddRange(expressions);
            }
        }

        internal void AddToModifiers(IEnumerable<string> expressions)
        {
            if (null != expressions)
            {
                modifiers.AddRange(expressions);
            }
        }
    }

    /// <summary>
    /// Contain InvalidItems, inherits PopulateResultData
    /// </summary>
    class PopulateValidationResult : PopulateResultData
    {
        private IList<iPCSComponentInfo> invalidItems = new List<iPCSComponentInfo>();
        internal IList<iPCSComponentInfo> InvalidItems
        {
            get
            {
                return invalidItems;
            }
        }
    }

    #endregion

    #region Replace Tasks

    /// <summary>
    /// Task to replace data item tag name.
    /// </summary>
    class ReplaceDataItemTagNames : ConcurrentTask<ExtractedData, PopulateResultData>
    {
        /// <summary>
        /// Works in three steps: tag names are taken from data items, generic names are replaced by
        /// their bindings, and then only valid tag names are kept.
        /// </summary>
        protected override void ExecuteConcurrentTask(ExtractedData extractedData, PopulateResultData result)
        {
            var genericNameDataItemTagNames = GetDataItemTagNames(extractedData);
            var tagNames = GetReplacedDataItemTagNames(extractedData, genericNameDataItemTagNames);
            result.Add(GetValidTagNames(tagNames));
        }

        /// <summary>
        /// Get data item tag names from data items.
        /// </summary>
        /// <param name="extractedData"> an extracted data. </param>
        /// <returns> a PopulateExtractData object. </returns>
        private PopulateExtractData GetDataItemTagNames(ExtractedData extractedData)
        {
            PopulateExtractData genericNameDataItemTagNames = new PopulateExtractData();
            IList<string> tempTagNames;

            // Retrive data item tag name from generic name data items.
            foreach (KeyValuePair<uint, IEnumerable<string>> dataItem in extractedData.DataItems)
            {
                tempTagNames = GrEngineeringInfoHelper.GetTagNamesFromDataItems(dataItem.Value);
                genericNameDataItemTagNames.Add(dataItem.Key, tempTagNames);
            }

            return genericNameDataItemTagNames;
        }

        /// <summary>
        /// Replace generic names object with the bindings.
        /// </summary>
        /// <param name="extractedData"> Contain generic names data .</param>
        /// <param name="genericNameDataItemTagNames"> Contain genericname data item tag names.</param>
        /// <returns> an replaced generic names object with bindings.</returns>
        private IEnumerable<string> GetReplacedDataItemTagNames(ExtractedData extractedData, PopulateExtractData genericNameDataItemTagNames)
        {
            // Duplicates from all three sources are merged here, so each tag name is validated
            // only once.
            UniqueItemsHolder tagNameHolder = new UniqueItemsHolder();
            GNReplacer gnReplacer = new GNReplacer(extractedData.BindingResolver);
            IEnumerable<string> tempTagNames;

            // Replace tag names.
            foreach (KeyValuePair<uint, IEnumerable<string>> dataItem in genericNameDataItemTagNames.Data)
            {
                // Replaces the names once for every binding set, so one generic name can give
                // several tag names.
                tempTagNames = gnReplacer.ReplaceTagOrWindowNamesForAllSets(dataItem.Value, dataItem.Key);
                tagNameHolder.Add(tempTagNames);
            }

            // Replace dataitems and tag names type single generic name.
            foreach (KeyValuePair<uint, IEnumerable<string>> singleGenericName in extractedData.SingleGenericNames)
            {
                // Single generic names are first bound for all sets, then turned into data items,
                // and each data item is reduced to its tag.
                IEnumerable<string> singleGenericNameItems = SingleGNReplacer.ReplaceDataItems(gnReplacer.GetGNBindingsForAllSets(singleGenericName.Value, singleGenericName.Key));
                List<string> tags = new List<string>();
                foreach (var item in singleGenericNameItems)
                {
                    tags.Add(GrEngineeringInfoHelper.ExtractTagFromDataItem(item));
                }

                tagNameHolder.Add(tags);
            }

            // Replace dataitems and tag names type multiple generic name.
            foreach (KeyValuePair<uint, IEnumerable<string>> multipleGenericName in extractedData.MultipleGenericNames)
            {
                // A failed replacement (null) is left out.
                var multipleGenericNameItems = GrEngineeringInfoHelper.GetTagNamesFromDataItems(MultipleGNService.RetrieveDataItems(gnReplacer.ReplaceTagOrWindowNamesForAllSets(multipleGenericName.Value, multipleGenericName.Key).Where(name => name != null)));
                tagNameHolder.Add(multipleGenericNameItems);
            }

            return tagNameHolder.UniqueItems;
        }

        /// <summary>
        /// Get a list of valid tagnames.
        /// </summary>
        /// <param name="uniqueTagNames"> Contain replaced tagnames.</param>
        /// <returns>a valid tage name list.</returns>
        private IList<string> GetValidTagNames(IEnumerable<string> uniqueTagNames)
        {
            IList<string> validTagNames = new List<string>();

            foreach (string tagName in uniqueTagNames)
            {
                // A copy is taken because the helper rewrites its argument through ref.
                string tempTagName = tagName;
                TryGetTagNameFromUnitNameRecipeData(ref tempTagName);

                if (GrEngineeringInfoHelper.IsValidTagName(tempTagName))
                {
                    validTagNames.Add(tempTagName);
                }
            }
            return validTagNames;
        }

        /// <summary>
        /// Appends a dummy data item so that a bare unit-recipe name can pass the data-item syntax
        /// check. On success it keeps only the part before the first separator and returns true;
        /// otherwise the name is left unchanged.
        /// </summary>
        private bool TryGetTagNameFromUnitNameRecipeData(ref string tagName)
        {
            if (!ValidationHelper.IsValidReceipeDataItemVPSyntax(tagName + GrEngineeringInfoConstants.DummyDataItem))
            {
                return false;
            }

            var index = tagName.IndexOf(GrEngineeringInfoConstants.ItemSeparator);
            // The index must be greater than 0, so a separator at the start leaves the name
            // unchanged.
            if (index > 0)
            {
                tagName = tagName.Substring(0, index);
                return true;
            }

            return false;
        }
    }

    #endregion
}

using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// Replaces Generic names in tag names with component level
    /// generic names or global generic names.
    /// </summary>
    class ReplaceTagNames : ConcurrentTask<ExtractedData, PopulateResultData>
    {
        protected override void ExecuteConcurrentTask(ExtractedData extractedData, PopulateResultData result)
        {
            // Names are made unique before validation, so each distinct name is checked only once.
            IEnumerable<string> uniqueTagNames = GetReplacedTagNames(extractedData);
            result.Add(GetValidTagNames(uniqueTagNames));
        }

        /// <summary>
        /// Replaces Generic names with its value
        /// </summary>
        /// <param name="extractedData">All the extracted data.</param>
        /// <returns>Tag names with all the generic names replaced.</returns>
        private IEnumerable<string> GetReplacedTagNames(ExtractedData extractedData)
        {
            UniqueItemsHolder uniqueItemsHolder = new UniqueItemsHolder();
            GNReplacer replacer = new GNReplacer(extractedData.BindingResolver);
            foreach (KeyValuePair<uint, IEnumerable<string>> tagNames in extractedData.TagNames)
            {
                // The component ID is passed so the resolver can use that component's own generic
                // names before global ones.
                IEnumerable<string> replacedTagNames = replacer.ReplaceTagOrWindowNamesForAllSets(tagNames.Value, tagNames.Key);
                uniqueItemsHolder.Add(replacedTagNames);
            }
            return uniqueItemsHolder.UniqueItems;
        }

        /// <summary>
        /// Validates tag names as per naming convention and returns
        /// only valid tag names.
        /// </summary>
        /// <param name="uniqueTagNames">List of tag names
        /// to be valiated</param>
        /// <returns>List of valid tag names</returns>
        private IList<string> GetValidTagNames(IEnumerable<string> uniqueTagNames)
        {
            IList<string> validTagNames = new List<string>();
            foreach (string tagname in uniqueTagNames)
            {
                // Names still malformed after replacement, for example with an unresolved generic
                // name, are dropped here and not counted.
                if (GrEngineeringInfoHelper.IsValidTagName(tagname))
                {
                    validTagNames.Add(tagname);
                }
            }
            return validTagNames;
        }
    }
}

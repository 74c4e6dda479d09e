using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Common.Utilities;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// Replaces Generic names in window names with component level
    /// generic names or global generic names.
    /// </summary>
    class ReplaceWindowNames : ConcurrentTask<ExtractedData, PopulateResultData>
    {
        protected override void ExecuteConcurrentTask(ExtractedData extractedData, PopulateResultData result)
        {
            // Deduplicated first so the validity check runs once per distinct window name.
            IEnumerable<string> uniqueWindowNames = GetReplacedWindowNames(extractedData);
            result.Add(GetValidWindowNames(uniqueWindowNames));
        }

        /// <summary>
        /// Replaces Generic names with its value
        /// </summary>
        /// <param name="extractedData">All the extracted data.</param>
        /// <returns>Window names with all the generic names replaced.</returns>
        private IEnumerable<string> GetReplacedWindowNames(ExtractedData extractedData)
        {
            UniqueItemsHolder uniqueItemsHolder = new UniqueItemsHolder();
            GNReplacer replacer = new GNReplacer(extractedData.BindingResolver);
            foreach (KeyValuePair<uint, IEnumerable<string>> windowNames in extractedData.WindowNames)
            {
                // The component ID lets the replacer pick component level generic names for this
                // component's window names.
                IEnumerable<string> replacedWindowNames = replacer.ReplaceTagOrWindowNamesForAllSets(windowNames.Value, windowNames.Key);
                uniqueItemsHolder.Add(replacedWindowNames);
            }
            return uniqueItemsHolder.UniqueItems;
        }

        /// <summary>
        /// Validates window names as per naming convention and returns
        /// only valid window names.
        /// </summary>
        /// <param name="uniqueWindowNames">List of window names
        /// to be valiated</param>
        /// <returns>List of valid window names</returns>
        private IList<string> GetValidWindowNames(IEnumerable<string> uniqueWindowNames)
        {
            IList<string> validWindowNames = new List<string>();
            foreach (string windowName in uniqueWindowNames)
            {
                // Window names are checked with the overview tag rule, not with the tag name rule
                // used for tag names.
                if (ValidationHelper.IsValidOverviewTag(windowName))
                {
                    validWindowNames.Add(windowName);
                }
            }
            return validWindowNames;
        }
    }
}

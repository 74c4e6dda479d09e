/*
 * Gathers every generic name that the file's binding resolver reports across all components and
 * pools them in a UniqueItemsHolder. It keeps only the names GNParser accepts and adds that list
 * to the shared result. Unlike CountDataItems, the list is added even when it is empty.
 */
using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    class CountGenericNames : ConcurrentTask<FileInfo, PopulateResultData>
    {
        protected override void ExecuteConcurrentTask(FileInfo fileInfo, PopulateResultData result)
        {
            IEnumerable<string> genericNames = GetGenericNames(fileInfo);
            result.Add(GetValidGenericNames(genericNames));
        }

        private IEnumerable<string> GetGenericNames(FileInfo fileInfo)
        {
            UniqueItemsHolder allGenericNames = new UniqueItemsHolder();
            // Each entry holds one component's generic names. The component key is not used here;
            // only the names are pooled.
            foreach (KeyValuePair<UInt32, IEnumerable<string>> item in fileInfo.BindingResolver.GetGenericNames())
            {
                allGenericNames.Add(item.Value);
            }
            return allGenericNames.UniqueItems;
        }

        private IList<string> GetValidGenericNames(IEnumerable<string> uniqueGenericNames)
        {
            IList<string> validGenericNames = new List<string>();
            foreach (string genericName in uniqueGenericNames)
            {
                // Validity is decided by GNParser alone; rejected names are dropped silently.
                if (GNParser.IsValidGN(genericName))
                {
                    validGenericNames.Add(genericName);
                }
            }
            return validGenericNames;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// extracts data items and tag names from the bindings of the generic names
    /// </summary>
    internal class ExtractDataItemsFromGenericName : ConcurrentTask<FileInfo, PopulateExtractData>
    {
        private GNBindingResolver BindingResolver { get; set; }

        /// <summary>
        /// The data populated with the result, specific for this task
        /// </summary>
        private PopulateGenericNameDataItems thisTaskData;

        /// <summary>
        /// extracts data items from the generic name bindings of the <see cref="FileInfo"/> object
        /// and adds them to the <see cref="PopulateExtractData"/> object 
        /// </summary>
        /// <param name="fileInfo">object contains information about graphic file</param>
        /// <param name="populateData">object to be populated with data items and tag names</param>
        protected override void ExecuteConcurrentTask(FileInfo fileInfo, PopulateExtractData populateData)
        {
            // Only PopulateGenericNameDataItems is accepted; any other populate type throws, so
            // callers must pass that subtype.
            thisTaskData = populateData as PopulateGenericNameDataItems;

            if (thisTaskData == null)
            {
                throw new ArgumentException("invalid input extract param", "populateData");
            }

            BindingResolver = fileInfo.BindingResolver;
            GetDataFromGenericName();
        }

        /// <summary>
        /// go through all the generic names in the Binding XML and fetch the data item present in it.
        /// </summary>
        private void GetDataFromGenericName()
        {
            // One entry per generic-name component; the key is the component ID used for both
            // lookups below.
            foreach (var componentGenericNames in BindingResolver.GetGenericNames())
            {
                var dataItems = GetDataItemsFromGenericName(componentGenericNames.Key);
                var tagNames = GetTagNamesFromGenericName(componentGenericNames.Key);
                thisTaskData.AddToDataItems(componentGenericNames.Key, dataItems);
                thisTaskData.AddToTagNames(componentGenericNames.Key, tagNames);
            }
        }

        /// <summary>
        /// get generic names from generic name binding component and get its value
        /// from the bindings
        /// </summary>
        /// <returns></returns>
        private IList<string> GetDataItemsFromGenericName(uint componentID)
        {
            var dataItems = new List<string>();

            //If different set (Default set or alternate set whatever) doesn't have any value for generic names,
            //replace them using default set 
            var tagBindingsList = BindingResolver.GetResolvedBindings(componentID);

            foreach (var gNBinding in tagBindingsList.Bindings)
            {
                string dataItem = null;
                if (HasDataItemInSupportedFunction(gNBinding, ref dataItem))
                {
                    dataItems.Add(dataItem);
                }
            }

            return dataItems;
        }

        private IList<string> GetTagNamesFromGenericName(uint componentID)
        {
            var dataItems = new List<string>();

            //If different set (Default set or alternate set whatever) doesn't have any value for generic names,
            //replace them using default set 
            var tagBindingsList = BindingResolver.GetResolvedBindingsForAllSets(componentID);

            foreach (var bindingSet in tagBindingsList)
            {
                foreach (var gNBinding in bindingSet.Bindings)
                {
                    string dataItem = null;
                    if (HasDataItemInSupportedFunction(gNBinding, ref dataItem))
                    {
                        dataItems.Add(dataItem);
                    }
                }
            }

            // Duplicate data items from several sets are passed through here without removal.
            return GrEngineeringInfoHelper.GetTagNamesFromDataItems(dataItems);
        }


        /// <summary>
        /// Checks whether the gn binding entry has the data item function
        /// </summary>
        /// <param name="gnBinding">Binding instance</param>
        /// <param name="dataItem">found item</param>
        /// <returns>True if found, false otherwise</returns>
        private bool HasDataItemInSupportedFunction(GNBindingReadOnly gnBinding, ref string dataItem)
        {
            // Character bindings and empty values are left out before the DataLink check, so
            // literal text is never parsed as a function.
            if (gnBinding == null || gnBinding.IsTreatAsChar || string.IsNullOrEmpty(gnBinding.Value))
            {
                return false;
            }

            return DataLinkFunctions.HasDataItemInSupportedFunction(gnBinding.Value, ref dataItem);
        }
    }
}

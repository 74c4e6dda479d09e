using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// This concurrent task keeps track of all the data items from all links.
    /// </summary>
    class ExtractDataItems : ConcurrentTask<FileInfo, PopulateExtractData>
    {
        /// <summary>
        /// One repository instance is shared by every task of this type, so the services it hands
        /// out are used by all of them.
        /// </summary>
        private static FunctionLinkServicesRepository functionProviderEntityRepository = FunctionLinkServicesRepository.Instance;
        /// <summary>
        /// Set on each run from the caller's collector; every extractor method below writes into
        /// it, so they must run only after ExecuteConcurrentTask has assigned it.
        /// </summary>
        private PopulateExtractData thisTaskData;

        protected override void ExecuteConcurrentTask(FileInfo fileInfo, PopulateExtractData populateData)
        {
            // Stored in a field rather than passed down, so one instance must not run two drawings
            // at once or results would mix.
            thisTaskData = populateData;
            GetAllDataItems(fileInfo);
        }
        /// <summary>
        /// Get all data items from data link, function link, modifier,
        /// component specific data, window link and soft keys.
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc.</param>
        private void GetAllDataItems(FileInfo fileInfo)
        {
            // Each source adds its own entry under the same component ID, so a component with both
            // a data link and a modifier contributes twice; merging is left to the collector.
            GetDataItemsFromDataLink(fileInfo);
            GetDataItemsFromFunctionLink(fileInfo);
            GetDataItemsFromModifier(fileInfo);
            GetDataItemsFromComponentSpecificData(fileInfo);
            GetDataItemsFromWindowLink(fileInfo);
            GetDataItemsFromSoftKey(fileInfo);
        }
        private void GetDataItemsFromDataLink(FileInfo fileInfo)
        {
            IList<string> resultDataItems;
            DataLinkResourceCountService dataLinkResourceCountService = DataLinkResourceCountService.Instance;
            // Data links are keyed by component ID; each entry's list of link data yields that
            // component's data items.
            foreach (KeyValuePair<uint, IList<DataLinkData>> searchData in fileInfo.DataLink)
            {
                resultDataItems = dataLinkResourceCountService.GetDataItems(searchData.Value);
                thisTaskData.Add(searchData.Key, resultDataItems);
            }
        }
        /// <summary>
        /// Gets all data items from function link
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc.</param>
        private void GetDataItemsFromFunctionLink(FileInfo fileInfo)
        {
            IList<string> resultDataItems;
            foreach (KeyValuePair<uint, object> searchData in fileInfo.FunctionLink)
            {
                // The service is chosen per function object, because different function kinds are
                // counted by different services.
                FunctionLinkResourceCountService resourceCountService = functionProviderEntityRepository.GetResourceCountService(searchData.Value);
                resultDataItems = resourceCountService.GetDataItems(searchData.Value);
                thisTaskData.Add(searchData.Key, resultDataItems);
            }
        }
        /// <summary>
        /// Gets all data items from modifier
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc.</param>
        private void GetDataItemsFromModifier(FileInfo fileInfo)
        {
            IList<string> resultDataItems;
            ModifierResourceCountService modifier = ModifierResourceCountService.Instance;
            foreach (KeyValuePair<uint, IList<ModifierData>> searchData in fileInfo.Modifier)
            {
                resultDataItems = modifier.GetDataItems(searchData.Value);
                thisTaskData.Add(searchData.Key, resultDataItems);
            }
        }
        /// <summary>
        /// Gets all data items from components that has component
        /// specific data.
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc.</param>
        private void GetDataItemsFromComponentSpecificData(FileInfo fileInfo)
        {
            IList<string> resultDataItems;
            ComponentSpecificServicesRepository resourceCountServices = ComponentSpecificServicesRepository.Instance;
            foreach (KeyValuePair<uint, ComponentSpecificData> searchData in fileInfo.ComponentSpecificData)
            {
                // The service is looked up from the component specific data itself, so each
                // component type supplies its own rules.
                resultDataItems = resourceCountServices.GetResourceCountService(searchData.Value).GetDataItems(searchData.Value);
                thisTaskData.Add(searchData.Key, resultDataItems);
            }
        }
        /// <summary>
        /// Gets all data item from window link and stored
        /// with key as the undefined component id.
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc.</param>
        private void GetDataItemsFromWindowLink(FileInfo fileInfo)
        {
            // All window-linked functions belong to the drawing rather than one component, so
            // their items are gathered into one list.
            List<string> resultDataItems = new List<string>();
            foreach (object function in fileInfo.WindowLinkedFunction)
            {
                FunctionLinkResourceCountService resourceCountService = functionProviderEntityRepository.GetResourceCountService(function);
                resultDataItems.AddRange(resourceCountService.GetDataItems(function));
            }
            // Added even when there are no window-linked functions, giving an empty list under the
            // undefined component ID.
            thisTaskData.Add(GrEngineeringInfoConstants.UndefinedComponentID, resultDataItems);
        }

        /// <summary>
        /// Gets all data items from soft keys for each components.
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc.</param>
        private void GetDataItemsFromSoftKey(FileInfo fileInfo)
        {
            // A component can own several soft keys; their items are merged into one list per
            // component before adding.
            foreach (KeyValuePair<uint, IList<Object>> softkey in fileInfo.SoftKeyFunctionLink)
            {
                List<string> resultDataItems = new List<string>();
                foreach (object function in softkey.Value)
                {
                    FunctionLinkResourceCountService resourceCountService = functionProviderEntityRepository.GetResourceCountService(function);
                    resultDataItems.AddRange(resourceCountService.GetDataItems(function));
                }
                thisTaskData.Add(softkey.Key, resultDataItems);
            }
        }
    }
}

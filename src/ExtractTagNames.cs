using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// This concurrent task keeps track of all the tag name from all links.
    /// </summary>
    class ExtractTagNames : ConcurrentTask<FileInfo, PopulateExtractData>
    {
        /// <summary>
        /// Shared across all instances of this task; the services it returns pick how each function
        /// kind yields tag names.
        /// </summary>
        private static FunctionLinkServicesRepository functionProviderEntityRepository = FunctionLinkServicesRepository.Instance;
        /// <summary>
        /// Assigned at the start of every run; the helper methods rely on it being set before they
        /// are called.
        /// </summary>
        private PopulateExtractData thisTaskData;

        protected override void ExecuteConcurrentTask(FileInfo fileInfo, PopulateExtractData populateData)
        {
            thisTaskData = populateData;
            GetAllTagNames(fileInfo);
        }

        /// <summary>
        /// Get all tag names from not only function link, modifier data and
        /// component specific data but also window link and soft key function.
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components 
        /// data , links, etc.</param>
        private void GetAllTagNames(FileInfo fileInfo)
        {
            // Unlike data item extraction, data links are not searched here for tag names.
            GetTagNamesFromFunctionLink(fileInfo);
            GetTagNamesFromModifier(fileInfo);
            GetTagNamesFromComponentSpecificData(fileInfo);
            GetTagNamesFromWindowLink(fileInfo);
            GetTagNamesFromSoftKey(fileInfo);
        }

        /// <summary>
        /// Get all tagnames from function link and stored
        /// with key as component ID.
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components 
        /// data , links, etc.</param>
        private void GetTagNamesFromFunctionLink(FileInfo fileInfo)
        {
            IList<string> resultTagNames;
            foreach (KeyValuePair<uint, object> function in fileInfo.FunctionLink)
            {
                // The service chosen for the function object also decides how its tag names are
                // read from that same object.
                resultTagNames = functionProviderEntityRepository.GetResourceCountService(function.Value).GetTagNames(function.Value);
                thisTaskData.Add(function.Key, resultTagNames);
            }
        }

        /// <summary>
        /// Gets all tagnames from modifier and stored with key as
        /// component id
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components 
        /// data , links, etc.</param>
        private void GetTagNamesFromModifier(FileInfo fileInfo)
        {
            IList<string> resultTagNames;
            ModifierResourceCountService modifier = ModifierResourceCountService.Instance;
            foreach (KeyValuePair<uint, IList<ModifierData>> data in fileInfo.Modifier)
            {
                resultTagNames = modifier.GetTagNames(data.Value);
                thisTaskData.Add(data.Key, resultTagNames);
            }
        }

        /// <summary>
        /// Gets all tagnames from components which has component
        /// specific data and stored with key as
        /// component id
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components 
        /// data , links, etc.</param>
        private void GetTagNamesFromComponentSpecificData(FileInfo fileInfo)
        {
            IList<string> resultTagNames;
            ComponentSpecificServicesRepository resourceCountServices = ComponentSpecificServicesRepository.Instance;
            foreach (KeyValuePair<uint, ComponentSpecificData> searchData in fileInfo.ComponentSpecificData)
            {
                resultTagNames = resourceCountServices.GetResourceCountService(searchData.Value).GetTagNames(searchData.Value);
                thisTaskData.Add(searchData.Key, resultTagNames);
            }
        }

        /// <summary>
        /// Get all tagnames from window link and stored
        /// with key as the undefined component id.
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components 
        /// data , links, etc.</param>
        private void GetTagNamesFromWindowLink(FileInfo fileInfo)
        {
            // Window-linked functions are not tied to a component, so their tag names share one
            // list.
            List<string> resultTagNames = new List<string>();
            foreach (object function in fileInfo.WindowLinkedFunction)
            {
                FunctionLinkResourceCountService resourceCountService = functionProviderEntityRepository.GetResourceCountService(function);
                resultTagNames.AddRange(resourceCountService.GetTagNames(function));
            }
            // Added even when empty, so the undefined component ID always has an entry after this
            // task.
            thisTaskData.Add(GrEngineeringInfoConstants.UndefinedComponentID, resultTagNames);
        }

        /// <summary>
        /// Gets tagnames from soft keys
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components 
        /// data , links, etc.</param>
        private void GetTagNamesFromSoftKey(FileInfo fileInfo)
        {
            foreach (KeyValuePair<uint, IList<Object>> softkey in fileInfo.SoftKeyFunctionLink)
            {
                // One list per component collects the tag names of all its soft key functions
                // before a single add.
                List<string> resultTagNames = new List<string>();
                foreach (Object function in softkey.Value)
                {
                    FunctionLinkResourceCountService resourceCountService = functionProviderEntityRepository.GetResourceCountService(function);
                    resultTagNames.AddRange(resourceCountService.GetTagNames(function)); 
                }
                thisTaskData.Add(softkey.Key, resultTagNames); 
            }
        }
    }
}

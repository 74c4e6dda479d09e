using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// This concurrent task keeps track of all the window names from 
    /// all links.
    /// </summary>
    class ExtractWindowNames : ConcurrentTask<FileInfo, PopulateExtractData>
    {
        /// <summary>
        /// Shared by every instance; the returned service decides how window names are read for
        /// each function kind.
        /// </summary>
        private static FunctionLinkServicesRepository functionProviderEntityRepository = FunctionLinkServicesRepository.Instance;
        /// <summary>
        /// Set by ExecuteConcurrentTask before any helper runs; the helpers write only into this
        /// collector.
        /// </summary>
        private PopulateExtractData thisTaskData;

        protected override void ExecuteConcurrentTask(FileInfo data, PopulateExtractData populateData)
        {
            thisTaskData = populateData;
            GetAllWindowNames(data);
        }

        /// <summary>
        /// Get all window names from not only function link, modifier data and
        /// component specific data but also window link and soft key function
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc. </param>
        private void GetAllWindowNames(FileInfo fileInfo)
        {
            // Data links are not searched for window names, only the five sources below.
            GetWindowNamesFromFunctionLink(fileInfo);
            GetWindowNamesFromModifier(fileInfo);
            GetWindowNamesFromComponentSpecificData(fileInfo);
            GetWindowNamesFromWindowLink(fileInfo);
            GetWindowNamesFromSoftKey(fileInfo);
        }

        /// <summary>
        /// Gets all window names from function link and stored
        /// with key as component id
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc. </param>
        private void GetWindowNamesFromFunctionLink(FileInfo fileInfo)
        {
            IList<string> resultWindowNames;
            foreach (KeyValuePair<uint, object> function in fileInfo.FunctionLink)
            {
                // Each function link gives one list of window names filed under its component ID.
                resultWindowNames = functionProviderEntityRepository.GetResourceCountService(function.Value).GetWindowNames(function.Value);
                thisTaskData.Add(function.Key, resultWindowNames);
            }
        }

        /// <summary>
        /// Gets all window names from modifier and stored
        /// with key as component id.
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc. </param>
        private void GetWindowNamesFromModifier(FileInfo fileInfo)
        {
            IList<string> resultWindowNames;
            ModifierResourceCountService modifier = ModifierResourceCountService.Instance;
            foreach (KeyValuePair<uint, IList<ModifierData>> data in fileInfo.Modifier)
            {
                resultWindowNames = modifier.GetWindowNames(data.Value);
                thisTaskData.Add(data.Key, resultWindowNames);
            }
        }

        /// <summary>
        /// Gets all window names from component with component specific
        /// data and stored with key as component id
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc. </param>
        private void GetWindowNamesFromComponentSpecificData(FileInfo fileInfo)
        {
            IList<string> resultWindowNames;
            ComponentSpecificServicesRepository resourceCountServices = ComponentSpecificServicesRepository.Instance;
            foreach (KeyValuePair<uint, ComponentSpecificData> searchData in fileInfo.ComponentSpecificData)
            {
                resultWindowNames = resourceCountServices.GetResourceCountService(searchData.Value).GetWindowNames(searchData.Value);
                thisTaskData.Add(searchData.Key, resultWindowNames);
            }
        }

        /// <summary>
        /// Gets all window names from window link and stored
        /// with key as the undefined component id.
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc. </param>
        private void GetWindowNamesFromWindowLink(FileInfo fileInfo)
        {
            // Window names from drawing-level window links are gathered together, since they
            // belong to no single component.
            List<string> resultWindowNames = new List<string>();
            foreach (object function in fileInfo.WindowLinkedFunction)
            {
                FunctionLinkResourceCountService resourceCountService = functionProviderEntityRepository.GetResourceCountService(function);
                resultWindowNames.AddRange(resourceCountService.GetWindowNames(function));
            }
            // The undefined component ID gets an entry even when no window-linked functions exist.
            thisTaskData.Add(GrEngineeringInfoConstants.UndefinedComponentID, resultWindowNames);
        }

        /// <summary>
        /// Gets all window names from soft keys and stored 
        /// with key as component id
        /// </summary>
        /// <param name="fileInfo">Fileinfo containing all the components
        /// data , links, etc. </param>
        private void GetWindowNamesFromSoftKey(FileInfo fileInfo)
        {
            foreach (KeyValuePair<uint, IList<Object>> softkey in fileInfo.SoftKeyFunctionLink)
            {
                // Soft key functions of one component are merged so the component gets one entry
                // for this source.
                List<string> resultWindowNames = new List<string>();
                foreach (Object function in softkey.Value)
                {
                    FunctionLinkResourceCountService resourceCountService = functionProviderEntityRepository.GetResourceCountService(function);
                    resultWindowNames.AddRange(resourceCountService.GetWindowNames(function));
                }
                thisTaskData.Add(softkey.Key, resultWindowNames);
            }
        }
    }
}

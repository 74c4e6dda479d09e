/*
 * Defines concurrent tasks that each read one Data.FileInfo and add extracted strings into a
 * shared PopulateExtractData under component IDs. ExecuteConcurrentTask stores the target in a
 * field and then runs a fixed sequence of per-source methods. Alarm blinking expressions and
 * modifier color blink items come from the ModifierResourceCountService singleton. Generic names
 * come through a DataAccessor supplied at construction, with services looked up per link in the
 * function link and component-specific repositories. Items from several sources that share a
 * component ID are merged into one list by PopulateExtractData.Add.
 */
using System.Collections.Generic;
using Antlr.Runtime.Tree;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    #region Extraction Tasks

    class ExtractModifierAlarmBlinkingExpression : ConcurrentTask<Data.FileInfo, PopulateExtractData>
    {
        /// <summary>
        /// Set on every ExecuteConcurrentTask call and used by the helper methods, so the helpers
        /// are valid only during that call.
        /// </summary>
        private PopulateExtractData thisTaskData;

        protected override void ExecuteConcurrentTask(Data.FileInfo fileInfo, PopulateExtractData populateData)
        {
            thisTaskData = populateData;
            GetAllAlarmBlinkingExpression(fileInfo);
        }

        private void GetAllAlarmBlinkingExpression(Data.FileInfo fileInfo)
        {
            GetModifierBlinkingExpression(fileInfo);
        }

        private void GetModifierBlinkingExpression(Data.FileInfo fileInfo)
        {
            ModifierResourceCountService instance = ModifierResourceCountService.Instance;
            foreach (KeyValuePair<uint, IList<ModifierData>> modifierData in fileInfo.Modifier)
            {
                var modList = instance.GetAlarmBlinkingExpression(modifierData.Value);
                thisTaskData.Add(modifierData.Key, modList);
            }
        }
    }

    class ExtractGenericNames : ConcurrentTask<Data.FileInfo, PopulateExtractData>
    {
        private PopulateExtractData thisTaskData;
        /// <summary>
        /// Chooses whether single or multiple generic names are collected; every source in this
        /// task goes through it.
        /// </summary>
        private DataAccessor dataAccessor;
        /// <summary>
        /// One repository instance is shared by all ExtractGenericNames tasks, and each function
        /// link, window link and soft key item is resolved to its own resource count service
        /// through it.
        /// </summary>
        private static FunctionLinkServicesRepository functionProviderEntityRepository = FunctionLinkServicesRepository.Instance;

        public ExtractGenericNames(DataAccessor dataAccessor)
        {
            this.dataAccessor = dataAccessor;
        }

        protected override void ExecuteConcurrentTask(Data.FileInfo fileInfo, PopulateExtractData populateData)
        {
            thisTaskData = populateData;
            GetAllGenericNames(fileInfo);
        }

        /// <summary>
        /// Each source adds under its own component keys. When a key appears in several sources,
        /// its names are appended in this call order.
        /// </summary>
        private void GetAllGenericNames(Data.FileInfo fileInfo)
        {
            GetGenericNamesFromDataLink(fileInfo);
            GetGenericNamesFromFunctionLink(fileInfo);
            GetGenericNamesFromModifier(fileInfo);
            GetGenericNamesFromComponentSpecificData(fileInfo);
            GetGenericNamesFromWindowLink(fileInfo);
            GetGenericNamesFromSoftKey(fileInfo);
        }

        private void GetGenericNamesFromDataLink(Data.FileInfo fileInfo)
        {
            IList<string> genericNames;
            foreach (KeyValuePair<uint, IList<DataLinkData>> dataLinkData in fileInfo.DataLink)
            {
                genericNames = dataAccessor.GetDataLinkData(dataLinkData.Value);
                thisTaskData.Add(dataLinkData.Key, genericNames);
            }
        }

        private void GetGenericNamesFromFunctionLink(Data.FileInfo fileInfo)
        {
            IList<string> genericNames;
            foreach (KeyValuePair<uint, object> functionLinkData in fileInfo.FunctionLink)
            {
                var resourceCountService = functionProviderEntityRepository.GetResourceCountService(functionLinkData.Value);
                genericNames = dataAccessor.GetFunctionLinkData(resourceCountService, functionLinkData.Value);
                thisTaskData.Add(functionLinkData.Key, genericNames);
            }
        }

        private void GetGenericNamesFromModifier(Data.FileInfo fileInfo)
        {
            IList<string> genericNames;
            foreach (KeyValuePair<uint, IList<ModifierData>> modifierData in fileInfo.Modifier)
            {
                genericNames = dataAccessor.GetModifierData(modifierData.Value);
                thisTaskData.Add(modifierData.Key, genericNames);
            }
        }

        private void GetGenericNamesFromComponentSpecificData(Data.FileInfo fileInfo)
        {
            IList<string> genericNames;
            var componentSpecificRepository = ComponentSpecificServicesRepository.Instance;
            foreach (KeyValuePair<uint, ComponentSpecificData> componentSpecificData in fileInfo.ComponentSpecificData)
            {
                var resourceCountService = componentSpecificRepository.GetResourceCountService(componentSpecificData.Value);
                genericNames = dataAccessor.GetComponentSpecificData(resourceCountService, componentSpecificData.Value);
                thisTaskData.Add(componentSpecificData.Key, genericNames);
            }
        }

        /// <summary>
        /// Window-linked functions have no component ID of their own, so all their names are pooled
        /// into one list under UndefinedComponentID.
        /// </summary>
        private void GetGenericNamesFromWindowLink(Data.FileInfo fileInfo)
        {
            List<string> tempGenericNames = new List<string>();
            foreach (object functionLinkData in fileInfo.WindowLinkedFunction)
            {
                var resourceCountService = functionProviderEntityRepository.GetResourceCountService(functionLinkData);
                tempGenericNames.AddRange(dataAccessor.GetFunctionLinkData(resourceCountService, functionLinkData));
            }

            thisTaskData.Add(GrEngineeringInfoConstants.UndefinedComponentID, tempGenericNames);
        }

        private void GetGenericNamesFromSoftKey(Data.FileInfo fileInfo)
        {
            // For each soft key entry, the names from all of its function links are combined
            // before one Add under that entry's key.
            foreach (KeyValuePair<uint, IList<object>> items in fileInfo.SoftKeyFunctionLink)
            {
                List<string> tempGenericNames = new List<string>();
                foreach(var item in items.Value)
                {
                    var resourceCountService = functionProviderEntityRepository.GetResourceCountService(item);
                    tempGenericNames.AddRange(dataAccessor.GetFunctionLinkData(resourceCountService, item));
                }

                thisTaskData.Add(items.Key, tempGenericNames);
            }
        }
    }

    class ExtractColorBlinkDataItems : ConcurrentTask<Data.FileInfo, PopulateExtractData>
    {
        private PopulateExtractData thisTaskData;

        protected override void ExecuteConcurrentTask(Data.FileInfo fileInfo, PopulateExtractData populateData)
        {
            thisTaskData = populateData;
            GetAllColorBlinkDataItems(fileInfo);
        }

        private void GetAllColorBlinkDataItems(Data.FileInfo fileInfo)
        {
            GetColorBlinkDataItemsFromModifier(fileInfo);
            GetColorBlinkDataItemsFromComponentSpecificData(fileInfo);
        }

        private void GetColorBlinkDataItemsFromModifier(Data.FileInfo fileInfo)
        {
            IList<string> genericNames;
            ModifierResourceCountService instance = ModifierResourceCountService.Instance;
            foreach (KeyValuePair<uint, IList<ModifierData>> modifierData in fileInfo.Modifier)
            {
                genericNames = instance.GetColorBlinkDataItems(modifierData.Value);
                thisTaskData.Add(modifierData.Key, genericNames);
            }
        }

        private void GetColorBlinkDataItemsFromComponentSpecificData(Data.FileInfo fileInfo)
        {

            IList<string> genericNames;
            var componentSpecificRepository = ComponentSpecificServicesRepository.Instance;
            // Component-specific services are optional contributors here: a service that is
            // missing or does not implement IColorBlinkDataItemsService leaves the empty list, and
            // Add then skips that component.
            foreach (KeyValuePair<uint, ComponentSpecificData> componentSpecificData in fileInfo.ComponentSpecificData)
            {
                genericNames = new List<string>();
                var service = componentSpecificRepository.GetResourceCountService(componentSpecificData.Value) as IColorBlinkDataItemsService<ComponentSpecificData>;

                if (service != null)
                {
                    genericNames = service.GetColorBlinkDataItems(componentSpecificData.Value);
                }

                thisTaskData.Add(componentSpecificData.Key, genericNames);
            }
        }
    }

    #endregion
}

/*
 * Singleton that links function-link entities to their resource-count services. The static
 * constructor fills two maps. The first maps function-type names to entity types and serves
 * GetEntityType. The second maps entity type names to service types; one service per entry is
 * created by reflection and cached. GetResourceCountService picks the cached service by the
 * entity's runtime type name. Unmapped entities, and entries whose creation throws, get one shared
 * DefaultFunctionLinkService whose queries return empty lists.
 */
using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal sealed class FunctionLinkServicesRepository : IResourceCountServicesRepository<FunctionLinkResourceCountService, object>
    {
        /// <summary>
        /// Order matters here: the default service and the entity-service map must exist before
        /// CreateAllServices runs, because CreateService reads both. The function-entity map does
        /// not depend on the others. A duplicate key in any Add throws and leaves the type
        /// unusable.
        /// </summary>
        static FunctionLinkServicesRepository()
        {
            instance = new FunctionLinkServicesRepository();
            defaultFunctionLinkService = new DefaultFunctionLinkService();
            CreateFunctionEntityMap();
            CreateEntityServiceMap();
            CreateAllServices();
        }

        private FunctionLinkServicesRepository()
        {

        }

        /// <summary>
        /// Returns the Function Entity type for the specified function.
        /// </summary>
        /// <param name="functionType">Function Type</param>
        /// <returns>Function Entity</returns>
        public Type GetEntityType(string functionType)
        {
            Type entityType;

            // For an unknown function type, TryGetValue leaves entityType null, so the caller gets
            // null after the Info log and must handle it.
            if (!functionEntityMap.TryGetValue(functionType, out entityType))
            {
                Logger.Instance.Info("Unsupported Function in GetEntityType");
            }

            return entityType;
        }

        public FunctionLinkResourceCountService GetResourceCountService(object entity)
        {
            FunctionLinkResourceCountService service;
            // The match uses the full name of the exact runtime type. An entity type that appears
            // in the function map but not in the service map, such as ExecuteProgramEntity,
            // therefore gets the default service.
            if (services.TryGetValue(entity.GetType().FullName, out service))
            {
                return service;
            }

            return defaultFunctionLinkService;
        }

        public static FunctionLinkServicesRepository Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Create a map where each key is a unique type and its value is it's corresponding data entity
        /// </summary>
        private static void CreateFunctionEntityMap()
        {
            functionEntityMap = new Dictionary<string, Type>();
            // Keys are case-sensitive function-type strings: "callFrame" resolves to
            // CallFrameEntity, but "CallFrame" is reported as unsupported.
            functionEntityMap.Add("callWindow", typeof(CallWindowEntity));
            functionEntityMap.Add("executeFunctionKey", typeof(ExecuteFunctionKeyEntity));
            functionEntityMap.Add("startStopTrend", typeof(StartStopTrendEntity));
            functionEntityMap.Add("flashLightLED", typeof(FlashLightLedEntity));
            functionEntityMap.Add("instrumentCommand", typeof(InstrumentCmdEntity));
            functionEntityMap.Add("executeProgram", typeof(ExecuteProgramEntity));
            functionEntityMap.Add("callDataInputDialog", typeof(CallDataInputDialogEntity));
            functionEntityMap.Add("callMenuDialog", typeof(CallMenuDialogEntity));
            functionEntityMap.Add("dataItemDependentDialog", typeof(DataItemDependentMnuDlgEntity));
            functionEntityMap.Add("executeMultimedia", typeof(ExecuteMultiMediaEntity));
            functionEntityMap.Add("reportPrintout", typeof(ReportPrintoutEntity));
            functionEntityMap.Add("callPanelSet", typeof(CallPanelSetEntity));
            functionEntityMap.Add("callFrame", typeof(CallFrameEntity));
            functionEntityMap.Add("viewSwitchInFrame", typeof(ViewSwitchInFrameEntity));
            functionEntityMap.Add("others", typeof(OthersEntity));
        }

        /// <summary>
        /// Create a map where each key is a unique type and its value is it's corresponding service.
        /// Register the custom services here if any.
        /// </summary>
        private static void CreateEntityServiceMap()
        {
            entityServiceMap = new Dictionary<string, Type>();
            // Several entity types share DataItemEntityBaseService. Each key still gets its own
            // instance, because CreateAllServices creates one service per key.
            entityServiceMap.Add(typeof(CallWindowEntity).FullName, typeof(CallWindowService));
            entityServiceMap.Add(typeof(StartStopTrendEntity).FullName, typeof(StartStopTrendService));
            entityServiceMap.Add(typeof(InstrumentCmdEntity).FullName, typeof(DataItemEntityBaseService));
            entityServiceMap.Add(typeof(CallDataInputDialogEntity).FullName, typeof(DataItemEntityBaseService));
            entityServiceMap.Add(typeof(CallMenuDialogEntity).FullName, typeof(DataItemEntityBaseService));
            entityServiceMap.Add(typeof(DataItemDependentMnuDlgEntity).FullName, typeof(DataItemEntityBaseService));
            entityServiceMap.Add(typeof(CallFrameEntity).FullName, typeof(CallFrameService));
            entityServiceMap.Add(typeof(ViewSwitchInFrameEntity).FullName, typeof(ViewSwitchInFrameService));
            entityServiceMap.Add(typeof(OthersEntity).FullName, typeof(OthersService));
        }

        private static void CreateAllServices()
        {
            services = new Dictionary<string, FunctionLinkResourceCountService>();
            foreach (string entityFullName in entityServiceMap.Keys)
            {
                // Keys are taken from entityServiceMap, so the TryGetValue in CreateService always
                // succeeds when called from here.
                services.Add(entityFullName, CreateService(entityFullName));
            }
        }

        private static FunctionLinkResourceCountService CreateService(string entityFullName)
        {
            Type serviceType;
            if (!entityServiceMap.TryGetValue(entityFullName, out serviceType))
            {
                return defaultFunctionLinkService;
            }

            try
            {
                // The service is created by name from its own assembly through its parameterless
                // constructor. Any exception is logged at Info level and the default service is
                // returned instead.
                return serviceType.Assembly.CreateInstance(serviceType.FullName) as FunctionLinkResourceCountService;
            }
            catch (Exception e)
            {
                Logger.Instance.Info("Unsupported FunctionLinkResourceCountService.", e);
            }

            return defaultFunctionLinkService;
        }

        private static readonly FunctionLinkServicesRepository instance;
        private static Dictionary<string, Type> functionEntityMap;
        private static DefaultFunctionLinkService defaultFunctionLinkService;
        private static Dictionary<string, Type> entityServiceMap;
        private static Dictionary<string, FunctionLinkResourceCountService> services;
    }
}

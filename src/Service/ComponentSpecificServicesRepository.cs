/*
 * Singleton that maps each component data type to the service that counts its resources. The
 * static constructor builds a map from data type name to service type, creates one service per
 * entry by reflection and caches it. GetResourceCountService then looks up the cached service by
 * the data object's runtime type name. Unmapped data types, and entries whose creation throws, get
 * one shared DefaultComponentSpecificService whose queries return empty lists.
 */
using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal sealed class ComponentSpecificServicesRepository : IResourceCountServicesRepository<ComponentSpecificResourceCountService, ComponentSpecificData>
    {
        /// <summary>
        /// Order matters here: the default service and the type map must exist before
        /// CreateAllServices runs, because CreateService reads both. Dictionary.Add throws on a
        /// duplicate key, and an exception inside a static constructor leaves the type unusable.
        /// </summary>
        static ComponentSpecificServicesRepository()
        {
           instance = new ComponentSpecificServicesRepository();
           defaultComponentSpecificService = new DefaultComponentSpecificService();
           CreateComponentServiceMap();
           CreateAllServices();
        }

        private ComponentSpecificServicesRepository()
        {

        }

        public static ComponentSpecificServicesRepository Instance
        {
            get { return instance; }
        }

        public ComponentSpecificResourceCountService GetResourceCountService(ComponentSpecificData componentSpecificData)
        {
            ComponentSpecificResourceCountService service;
            // The lookup uses the full name of the exact runtime type. A subclass of a registered
            // data type does not share its parent's service and falls to the default.
            if(services.TryGetValue(componentSpecificData.GetType().FullName, out service))
            {
                return service;
            }

            return defaultComponentSpecificService;
        }

        private static void CreateComponentServiceMap()
        {
            componentServiceMap = new Dictionary<string, Type>();
            componentServiceMap.Add(typeof (OverviewData).FullName, typeof(OverviewResourceCountService));
            componentServiceMap.Add(typeof (ViewData).FullName, typeof (ViewResourceCountService));
            componentServiceMap.Add(typeof(MessageData).FullName, typeof (MessageResourceCountService));
            componentServiceMap.Add(typeof (FaceplateData).FullName, typeof(FaceplateResourceCountService));
            componentServiceMap.Add(typeof (TrendData).FullName, typeof (TrendResourceCountService));
            componentServiceMap.Add(typeof (GraphControlData).FullName, typeof (GraphControlResourceCountService));
            componentServiceMap.Add(typeof(ROGraphicComponentData).FullName, typeof(ROGraphicComponentResourceCountService));
        }

        private static void CreateAllServices()
        {
            services = new Dictionary<string, ComponentSpecificResourceCountService>();
            foreach(string dataFullName in componentServiceMap.Keys)
            {
                services.Add(dataFullName, CreateService(dataFullName));
            }
        }

        private static ComponentSpecificResourceCountService CreateService(string componentSpecificData)
        {
            Type serviceType;
            if (!componentServiceMap.TryGetValue(componentSpecificData, out serviceType))
            {
                return defaultComponentSpecificService;
            }

            try
            {
                // The service is created by name from its own assembly through its parameterless
                // constructor. An exception is logged at Info level and replaced by the default
                // service instead of being propagated.
                return serviceType.Assembly.CreateInstance(serviceType.FullName) as ComponentSpecificResourceCountService;
            }
            catch(Exception e)
            {
                Logger.Instance.Info("Unsupported ComponentSpecificResourceCountService.", e);
            }

            return defaultComponentSpecificService;
        }

        private static readonly ComponentSpecificServicesRepository instance;
        private static DefaultComponentSpecificService defaultComponentSpecificService;
        private static Dictionary<string, Type> componentServiceMap;
        private static Dictionary<string, ComponentSpecificResourceCountService> services;
    }
}

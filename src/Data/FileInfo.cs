/*
 * Collects the data gathered for one graphic file, keyed by component ID: data links, function
 * links, modifiers, component-specific data, soft-key links and component info. The Search tasks
 * fill these dictionaries and the validators read them. Generic names are gathered separately and
 * then passed to a binding resolver by CreateBindingResolver, which afterwards drops the raw
 * names.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class FileInfo
    {
        public FileInfo()
        {
            DataLink = new Dictionary<uint,
                                    IList<DataLinkData>>();

            FunctionLink = new Dictionary<uint, object>();

            Modifier = new Dictionary<uint,
                                        IList<ModifierData>>();

            ComponentSpecificData = new Dictionary<uint,
                                                    ComponentSpecificData>();

            WindowLinkedFunction = new List<object>();

            SoftKeyFunctionLink = new Dictionary<uint, IList<object>>();

            GlobalGenericName = new GenericName();
            LocalGenericNames = new Dictionary<uint, GenericName>();
            ComponentsInfo = new Dictionary<uint, iPCSComponentInfo>();
        }

        public IDictionary<uint, IList<DataLinkData>> DataLink
        {
            get;
            internal set;
        }

        public IDictionary<uint, object> FunctionLink
        {
            get;
            internal set;
        }

        public IDictionary<uint, IList<ModifierData>> Modifier
        {
            get;
            internal set;
        }

        public IDictionary<uint, ComponentSpecificData> ComponentSpecificData
        {
            get;
            internal set;
        }

        public IList<object> WindowLinkedFunction
        {
            get;
            internal set;
        }

        public IDictionary<uint, IList<object>> SoftKeyFunctionLink
        {
            get;
            internal set;
        }

        /// <summary>
        /// Private; set through SetGlobalGenericName and released once the binding resolver exists.
        /// </summary>
        GenericName GlobalGenericName
        {
            get;
            set;
        }

        /// <summary>
        /// Local generic names per component, filled through AddLocalGenericName until
        /// CreateBindingResolver sets this to null.
        /// </summary>
        IDictionary<uint, GenericName> LocalGenericNames
        {
            get;
            set;
        }

        public IDictionary<uint, iPCSComponentInfo> ComponentsInfo
        {
            get;
            internal set;
        }

        internal GNBindingResolver BindingResolver
        {
            get;
            private set;
        }

        internal void CreateBindingResolver()
        {
            // Only the first call builds the resolver; later calls do nothing.
            if (BindingResolver == null)
            {
                BindingResolver = new GNBindingResolver(GlobalGenericName,
                        LocalGenericNames);

                // The resolver takes over the names, so both holders are released;
                // AddLocalGenericName must therefore be called before this point.
                GlobalGenericName = null;
                LocalGenericNames.Clear();
                LocalGenericNames = null;
            }
        }

        internal void SetGlobalGenericName(GenericName globalGenericName)
        {
            GlobalGenericName = globalGenericName;
        }

        internal void AddLocalGenericName(uint componentID,
                        GenericName genericName)
        {
            // The first name added for a component ID is kept, and later names for the same ID are
            // ignored.
            if (!LocalGenericNames.ContainsKey(componentID))
            {
                LocalGenericNames.Add(componentID, genericName);
            }
        }
    }
}

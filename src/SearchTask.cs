using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// This task will invoke the different components responsible in extracting
    /// the various datas from the components.
    /// </summary>
    class SearchTask : SearchData<object>
    {
        /// <summary>
        /// Composite of the per-component extractors; each eligible component is passed to it in
        /// turn.
        /// </summary>
        private Task<UIElement, FileInfo> searchers;

        /// <summary>
        /// Constructs this object and assigns the next task and the list of search task that
        /// this task should be aggregating.
        /// </summary>
        /// <param name="next">Next task</param>
        /// <param name="searchers">Search tasks that should be aggregated here.</param>
        public SearchTask(Task<UIElement, FileInfo> next, Task<UIElement, FileInfo> searchers)
            : base(next, null)
        {
            this.searchers = searchers;
        }

        /// <summary>
        /// Gets all the properties from the the component and populates
        /// a file info.
        /// </summary>
        /// <param name="component">component whose property is to be extracted.</param>
        /// <param name="fileInfo">object of FileInfo that is populated.</param>
        public override void GetData(UIElement component, FileInfo fileInfo)
        {
            // Window link functions are read from the drawing itself, not from its children.
            GetWindowLinkFunction(component, fileInfo);

            IEnumerable<UIElement> allComponents = ComponentIteratorFactory.CreateIterator<IComponentIterator>(component).AllChildren;
            // The global generic name must be set before any component is searched, since later
            // resolution depends on it.
            GetGlobalGenericName(allComponents, fileInfo);
            foreach (UIElement internalComponent in allComponents)
            {
                // Non-visual components, grid lines, groups and tracing-layer items are skipped,
                // so none of them add data or component info.
                if (internalComponent is INonVisualComponent || internalComponent is GridLine || internalComponent is IGroup || IsInTracingLayer(internalComponent))
                {
                    continue;
                }
                searchers.Execute(internalComponent, fileInfo);
                GetIPCSComponentInfo(internalComponent, fileInfo, component);
            }
            // Built only after all components are visited, so every component level generic name
            // is known to the resolver.
            fileInfo.CreateBindingResolver();
        }

        /// <summary>
        /// Gets all window link functions from window link function and add it
        /// to FileInfo object.
        /// </summary>
        /// <param name="component">Drawing.</param>
        /// <param name="fileInfo">object of FileInfo that stores all data items.</param>
        private void GetWindowLinkFunction(UIElement component, FileInfo fileInfo)
        {
            IList<object> resultFunctions = new WindowLinkFunctionDataProvider().GetData(component);
            // When no functions are found the existing value on fileInfo is left untouched.
            if (resultFunctions != null && resultFunctions.Count > 0)
            {
                fileInfo.WindowLinkedFunction = resultFunctions;
            }
        }

        /// <summary>
        /// Iterates all the components and gets the global generic names.
        /// The global generic name can reside in any place in the drawing,
        /// but it has to be only one file.
        /// </summary>
        /// <param name="allComponents">All components</param>
        private void GetGlobalGenericName(IEnumerable<UIElement> allComponents, FileInfo fileInfo)
        {
            foreach (UIElement loopComponent in allComponents)
            {
                // Only the first generic name component is used; any later one is ignored.
                if (loopComponent is GenericNameComponent)
                {
                    GenericName globalGenericName = GenericNameComponent.GetGenericName(loopComponent);
                    if (globalGenericName == null)
                    {
                        // A first generic name component without a generic name ends the search,
                        // so no global generic name is set.
                        break;
                    }
                    fileInfo.SetGlobalGenericName(globalGenericName);
                    break;
                }
            }
        }
        
        /// <summary>
        /// Gets all the information of a given component.
        /// </summary>
        /// <param name="component">Component</param>
        /// <param name="fileInfo">Populates iPCS component information of the component into fileInfo.</param>
        /// <param name="rootElement">Root element.</param>
        private void GetIPCSComponentInfo(UIElement component, FileInfo fileInfo, UIElement rootElement)
        {
            // Empty when the component has no name property value.
            string componentName = "";
            if (component.GetValue(ComponentProperties.NameProperty) != null)
            {
                componentName = component.GetValue(ComponentProperties.NameProperty).ToString();
            }
            string componentType = component.GetType().ToString();
            string typeName = component.GetType().Name;
            // Position is relative to the drawing root, not to the component's direct parent.
            Point componentPosition = component.TranslatePoint(new Point(), rootElement);
            uint componentID = CommonProperties.GetComponentID(component);
            // The first entry for a component ID wins; a repeated ID does not replace it.
            if (!fileInfo.ComponentsInfo.ContainsKey(componentID))
            {
                fileInfo.ComponentsInfo.Add(componentID, new iPCSComponentInfo(componentName, componentType, componentPosition, typeName));
            }
        }

        /// <summary>
        /// Checks whether the given component is in the tracing layer
        /// </summary>
        /// <param name="component">Component</param>
        /// <returns>True if component is in tracing layer else false</returns>
        private bool IsInTracingLayer(UIElement component)
        {
            int zIndex = Panel.GetZIndex(component);
            // Both bounds are inclusive; a component whose z-index is exactly either bound counts
            // as in the tracing layer.
            if (ZIndexDefinitions.TracingLayerZIndexLowerBound <= zIndex && zIndex <= ZIndexDefinitions.TracingLayerZIndexUpperBound)
            {
                return true;
            }
            return false;
        }
    }
}

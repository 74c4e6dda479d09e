using System;
using System.Collections.Generic;
using System.Linq;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using System.Windows;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation
{
    /// <summary>
    /// Class to search the Modifiers from the file component
    /// </summary>
    class SearchModifier : SearchData<DataProvider<UIElement, IList<ModifierData>>>
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="next">Object of class which renders the result</param>
        /// <param name="provider">The file component from which result is to be generated</param>
        public SearchModifier(Task<UIElement, FileInfo> next, DataProvider<UIElement, IList<ModifierData>> provider)
            : base(next, provider)
        {

        }

        /// <summary>
        /// Get the Modifier data from the file component, 
        /// Get the Component ID for the component, and 
        /// Populate the Result Dictionary with the Component ID as key and the Modifier data as value
        /// </summary>
        /// <param name="component">The File Component</param>
        /// <param name="result">The object containing the Result Dictionary</param>
        public override void GetData(System.Windows.UIElement component, FileInfo result)
        {
            // A null or empty list from the provider chain means the component has no modifiers,
            // so nothing is recorded for it.
            IList<ModifierData> data = this.provider.GetData(component);
            if (null == data || 0 == data.Count)
            {
                return;
            }

            // The component ID is the dictionary key, so modifiers are grouped per component for
            // the file report.
            uint componentId = CommonProperties.GetComponentID(component);
            // The first entry for a component ID is kept; a later component with the same ID never
            // overwrites it, and no duplicate-key exception is thrown.
            if (!result.Modifier.ContainsKey(componentId))
            {
                result.Modifier.Add(componentId, data);
            }
        }
    }
}

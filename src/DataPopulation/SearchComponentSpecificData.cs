/*
 * Population task that asks its provider for a component's specific data and stores it in
 * FileInfo.ComponentSpecificData under the component ID.
 */
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation
{
    internal class SearchComponentSpecificData
        : SearchData<DataProvider<UIElement, ComponentSpecificData>>
    {
        public SearchComponentSpecificData(Task<UIElement, FileInfo> next,
                                            DataProvider<UIElement, ComponentSpecificData> provider)
            : base(next, provider)
        {
        }

        public override void GetData(UIElement component, FileInfo result)
        {
            ComponentSpecificData data = provider.GetData(component);

            // A null result adds nothing, so the validators later treat a handled control without
            // data as invalid.
            if (data == null)
            {
                return;
            }

            uint componentID = CommonProperties.GetComponentID(component);
           
            // An ID that already has an entry keeps it, so the first data stored for a component
            // wins.
            if (!result.ComponentSpecificData.ContainsKey(componentID))
            {
                result.ComponentSpecificData.Add(componentID, data);
            }
        }
    }
}

/*
 * Population task that stores a component's soft-key function links in
 * FileInfo.SoftKeyFunctionLink under its component ID.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation
{
    internal class SearchSoftKeyFunctionLink
        : SearchData<DataProvider<UIElement, IList<object>>>
    {
        public SearchSoftKeyFunctionLink(Task<UIElement, FileInfo> next,
                                            DataProvider<UIElement, IList<object>> provider)
            : base(next, provider)
        {
        }

        public override void GetData(UIElement component, FileInfo result)
        {
            IList<object> softkey = provider.GetData(component);

            // A null or empty list is skipped, so components without soft-key links get no entry.
            if (softkey == null || softkey.Count == 0)
            {
                return;
            }

            uint componentID = CommonProperties.GetComponentID(component);

            // An ID that already has a list keeps it, so the first list found wins.
            if (!result.SoftKeyFunctionLink.ContainsKey(componentID))
            {
                result.SoftKeyFunctionLink.Add(componentID, softkey);
            }
        }
    }
}

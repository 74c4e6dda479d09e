/*
 * Population task that stores a component's data links in FileInfo.DataLink, where DataControls
 * later looks for a Value entry.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation
{
    internal class SearchDataLink
        : SearchData<DataProvider<UIElement, IList<DataLinkData>>>
    {
        public SearchDataLink(Task<UIElement, FileInfo> next,
                                    DataProvider<UIElement, IList<DataLinkData>> provider)
            : base(next, provider)
        {
        }

        public override void GetData(UIElement component, FileInfo result)
        {
            IList<DataLinkData> dataLink = provider.GetData(component);

            // A null or empty list is skipped, so the component gets no entry; DataControls then
            // fails a handled control.
            if (dataLink == null || dataLink.Count == 0)
            {
                return;
            }

            uint componentID = CommonProperties.GetComponentID(component);

            // An existing entry for the ID is kept, so the first list stored for a component wins.
            if (!result.DataLink.ContainsKey(componentID))
            {
                result.DataLink.Add(componentID, dataLink);
            }
        }
    }
}

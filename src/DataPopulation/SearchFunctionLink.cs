/*
 * Population task that stores a component's function link object in FileInfo.FunctionLink under
 * its component ID. Like the other Search tasks, it does its own lookup only after the next task
 * in the chain has run.
 */
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation
{
    internal class SearchFunctionLink
        : SearchData<DataProvider<UIElement, object>>
    {
        public SearchFunctionLink(Task<UIElement, FileInfo> next,
                                     DataProvider<UIElement, object> provider)
            : base(next, provider)
        {
        }

        public override void GetData(UIElement component, FileInfo result)
        {
            object functionLink = provider.GetData(component);

            // A null result is skipped, so the component gets no function-link entry.
            if (functionLink == null)
            {
                return;
            }

            uint componentID = CommonProperties.GetComponentID(component);

            // An ID already present keeps its first value.
            if (!result.FunctionLink.ContainsKey(componentID))
            {
                result.FunctionLink.Add(componentID, functionLink);
            }
        }
    }
}

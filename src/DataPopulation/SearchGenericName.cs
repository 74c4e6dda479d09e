/*
 * Population task that collects a component's local generic name into FileInfo through
 * AddLocalGenericName, which keeps the first name for each component ID.
 */
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation
{
    internal class SearchGenericName
        : SearchData<DataProvider<UIElement, GenericName>>
    {
        public SearchGenericName(Task<UIElement, FileInfo> next,
                                    DataProvider<UIElement, GenericName> provider)
            : base(next, provider)
        {
        }

        public override void GetData(UIElement component,
                                        FileInfo result)
        {
            GenericName genericName = provider.GetData(component);

            // A null result is skipped, and no entry is added for the component.
            if (genericName == null)
            {
                return;
            }

            uint componentID = CommonProperties.GetComponentID(component);

            // This must run before FileInfo.CreateBindingResolver, which releases the local-name
            // dictionary this call adds to.
            result.AddLocalGenericName(componentID, genericName);
        }
    }
}

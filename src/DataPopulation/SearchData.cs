/*
 * Base class for population tasks that each pull one kind of data from a UI element into FileInfo
 * through a provider and pass the element along a chain. Execute runs the next task first and
 * calls this task's GetData last. For a chain A, B, C, the data is therefore gathered by C, then
 * B, then A.
 */
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using System.Windows;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation
{
    internal abstract class SearchData<T>
        : Task<UIElement, FileInfo>
    {
        protected T provider;

        public abstract void GetData(UIElement component, FileInfo result);

        public SearchData(Task<UIElement, FileInfo> next, T provider) : base(null)
        {
            this.provider = provider;
            this.next = next;
        }

        public override void Execute(UIElement component, FileInfo result)
        {
         
            if (next != null)
            {
                next.Execute(component, result);
            }

            GetData(component, result);
        }
    }
}

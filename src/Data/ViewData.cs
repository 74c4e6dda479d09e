/*
 * Component-specific data of a view control: the view name, which the View validator requires to
 * be non-empty, and a display condition.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class ViewData : ComponentSpecificData
    {
        public ViewData(string viewName, string displayCondition)
        {
            ViewName = viewName;
            DisplayCondition = displayCondition;
        }

        public string ViewName
        {
            get;
            private set;
        }

        public string DisplayCondition
        {
            get;
            private set;
        }

    }
}

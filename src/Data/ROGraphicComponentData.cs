/*
 * Component-specific data holding the unit name of a graphic component, fixed at construction.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class ROGraphicComponentData : ComponentSpecificData
    {
        public ROGraphicComponentData(string unitName)
        {
            UnitName = unitName;
        }

        public string UnitName
        {
            get;
            private set;
        }
    }
}

/*
 * Base class for per-component data; Type holds the runtime full type name, so a ViewData instance
 * reports the ViewData class name, not this base class's name.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal abstract class ComponentSpecificData
    {
        public ComponentSpecificData()
        {
            Type = GetType().FullName;
        }

        public string Type
        {
            get;
            private set;
        }
    }
}

/*
 * Component-specific data holding the tag name of a faceplate control.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class FaceplateData : ComponentSpecificData
    {
        public FaceplateData(string tagName)
        {
            TagName = tagName;
        }

        public string TagName
        {
            get;
            private set;
        }
    }
}

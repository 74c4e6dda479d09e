/*
 * Component-specific data of a trend control: its trend type, tag item name, tag name and window
 * name, set once in the constructor. Like the other ComponentSpecificData subclasses, it is stored
 * by component ID in FileInfo.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class TrendData : ComponentSpecificData
    {
        public TrendData(TrendType trendType, string tagItemName, 
                        string tagName, string windowName)
        {
            TrendType = trendType;
            TagItemName = tagItemName;
            TagName = tagName;
            WindowName = windowName;
        }

        public TrendType TrendType
        {
            get;
            private set;
        }

        public string TagItemName
        {
            get;
            private set;
        }

        public string TagName
        {
            get;
            private set;
        }

        public string WindowName
        {
            get;
            private set;
        }
    }
}

/*
 * Holds a bound property name and its value for one data link of a component; the parameterless
 * constructor leaves both null.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class DataLinkData
    {
        public DataLinkData(string propertyName, string value)
        {
            PropertyName = propertyName;
            Value = value;
        }

        public DataLinkData() { }
        
        public string PropertyName
        {
            get;
            private set;
        }

        public string Value
        {
            get;
            private set;
        }
    }
}

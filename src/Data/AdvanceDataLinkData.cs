/*
 * A data link that also carries high and low limit strings next to the property name and value.
 * The parameterless constructor leaves all four values null.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class AdvanceDataLinkData : DataLinkData
    {
        public AdvanceDataLinkData(string propertyName, string value, string highLimit, string lowLimit)
            : base(propertyName, value)
        {
            HighLimit = highLimit;
            LowLimit = lowLimit;
        }

        public AdvanceDataLinkData() : base() { }

        public string HighLimit
        {
            get;
            private set;
        }


        public string LowLimit
        {
            get;
            private set;
        }
    }
}

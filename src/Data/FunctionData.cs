/*
 * Describes a function link: the data item used inside it and the function name. IsProperty and
 * IsDialog come from case-sensitive substring checks on the name, so a name like
 * OpenPropertyDialog sets both flags. The name must not be null.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class FunctionData
    {
        public FunctionData(string dataItemInsideFunction, string functionName)
        {
            DataItemInsideFunction = dataItemInsideFunction;
            FunctionName = functionName;
            IsProperty = FunctionName.Contains("Property");
            IsDialog = FunctionName.Contains("Dialog");
        }

        public string DataItemInsideFunction
        {
            get;
            private set;
        }

        public bool IsProperty
        {
            get;
            private set;
        }

        public bool IsDialog
        {
            get;
            private set;
        }

        public string FunctionName
        {
            get;
            private set;
        }
    }
}

/*
 * Holds one modifier action: the data item it acts on, its action type, and whether that item is
 * treated as text. ModifierData keeps a sequence of these, and none can change after construction.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class ActionData
    {
        public ActionData(string dataItem, ActionTypes actionType, bool isTreatAsText)
        {
            DataItem = dataItem;
            ActionType = actionType;
            IsTreatAsText = isTreatAsText;
        }

        public string DataItem
        {
            get;
            private set;
        }

        public ActionTypes ActionType
        {
            get;
            private set;
        }

        public bool IsTreatAsText
        {
            get;
            private set;
        }
    }
}

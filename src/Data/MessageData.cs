/*
 * Component-specific data of a message control: its message type, message range and a parameter
 * string, all fixed at construction. Like the other data classes, it is stored by component ID in
 * FileInfo.ComponentSpecificData.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class MessageData : ComponentSpecificData
    {
        public MessageData(MessageType messageType,
                                    MessageRange messageRange,
                                    string parameter)
        {
            MessageType = messageType;
            MessageRange = messageRange;
            Parameter = parameter;
        }

        public MessageType MessageType
        {
            get;
            private set;
        }

        public MessageRange MessageRange
        {
            get;
            private set;
        }

        public string Parameter
        {
            get;
            private set;
        }
    }
}

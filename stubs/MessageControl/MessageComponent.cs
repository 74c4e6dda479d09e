// Stand-in for the host's message component (Windows Forms), which can't be had here.
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Message.Component.MessageComponent
{
    public enum MessageType
    {
        ProcessAlarm,
        OperationGuideMsg,
        SystemAlarm,
        SelectableMsg
    }

    public enum MessageRange
    {
        Project,
        Station,
        Tag,
        PlantHierarchy,
        NoSpecification
    }

    /// <summary>A message list; Parameter names what its range selects, e.g. a tag.</summary>
    public class MessageComponent : System.Windows.Forms.Control
    {
        public MessageType MessageType { get; set; }
        public MessageRange MessageRange { get; set; }
        public string Parameter { get; set; } = string.Empty;
    }
}

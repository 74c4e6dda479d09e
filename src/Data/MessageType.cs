namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    /// <summary>
    ///  MessageType enum
    /// </summary>
    internal enum MessageType
    {
        /// <summary>
        ///  MessageType type ProcessAlarm
        /// </summary>
        ProcessAlarm,

        /// <summary>
        /// MessageType type OperationGuideMsg
        /// </summary>
        OperationGuideMsg,

        /// <summary>
        /// MessageType type SystemAlarm
        /// </summary>
        SystemAlarm,

        /// <summary>
        /// MessageType type SelectableMsg
        /// </summary>
        SelectableMsg,

        /// <summary>
        /// None means Message type not exist
        /// </summary>
        None
    }
}

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    /// <summary>
    ///  MessageRange enum
    /// </summary>
    internal enum MessageRange
    {
        /// <summary>
        ///  MessageRange type Project
        /// </summary>
        Project,

        /// <summary>
        /// MessageRange type station
        /// </summary>
        Station,

        /// <summary>
        /// MessageRange type Tag
        /// </summary>
        Tag,

        /// <summary>
        /// MessageRange type PlantHierarchy
        /// </summary>
        PlantHierarchy,

        /// <summary>
        /// MessageRange type NoSpecification
        /// </summary>
        NoSpecification,

        /// <summary>
        /// None means message range not exist
        /// </summary>
        None
    }
}

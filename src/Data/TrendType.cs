namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    /// <summary>
    /// trend type names
    /// </summary>
    internal enum TrendType
    {
        /// <summary>
        /// TrendGroup trendtype
        /// </summary>
        TrendGroup,
        
        /// <summary>
        /// TrendPoint trendtype
        /// </summary>
        TrendPoint,

        /// <summary>
        /// TuningTrend trendtype
        /// </summary>
        TuningTrend,

        /// <summary>
        /// None which means property not found
        /// </summary>
        None
    }
}

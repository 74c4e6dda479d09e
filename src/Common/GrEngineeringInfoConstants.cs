namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    /// <summary>
    /// Identifiers used by the External Application Engineering Information Service.
    /// </summary>
    internal static class GrEngineeringInfoConstants
    {
        /// <summary>
        /// Undefined Component ID
        /// </summary>
        public static readonly uint UndefinedComponentID = 0;

        /// <summary>
        /// Batch ID keyword
        /// </summary>
        public static readonly string BatchID = "@BATCHID";

        /// <summary>
        /// Resource count file prefix
        /// </summary>
        public static readonly string ResCountPrefix = "GRINTERNAL_RESCNT";

        /// <summary>
        /// Item separator to be used for tag naming
        /// </summary>
        public static readonly char ItemSeparator = '.';

        /// <summary>
        /// Tagname used for dummy datalink
        /// </summary>
        public static readonly string DummyTagName =
            ResCountPrefix + "_DUMMY_";

        /// <summary>
        /// All these data items start with the separator so they can be appended to a tag name, for
        /// example "TAG" + ".GRINTERNAL_RESCNT_PV".
        /// </summary>
        public static readonly string DummyDataItem =
            (ItemSeparator + ResCountPrefix + "_PV");

        /// <summary>
        /// Number of data links for a data definition.
        /// </summary>
        public static readonly int NoOfDataLinkForDataDefinition = 3;

        /// <summary>
        /// Max DataLink for 2-Dimensional Graph type is 2
        /// </summary>
        public static readonly int TwoDimensionGraphDataDefinitionCount = 2;

        /// <summary>
        /// The data item for calculating RES count for COLOR property (PV.COLOR)
        /// </summary>
        public static readonly string ColorChangeDataItem = (ItemSeparator + ResCountPrefix + "_COLOR");

        /// <summary>
        /// The data item for calculating RES count for BLINK property (PV.AFLS)
        /// </summary>
        public static readonly string BlinkDataItem = (ItemSeparator + ResCountPrefix + "_AFLS");

        /// <summary>
        /// The data item for dialog function (Block.DIALOG)
        /// </summary>
        public static readonly string DialogDataItem =
            ItemSeparator + ResCountPrefix + "_DIALOG";


        /// <summary>
        /// The data item for MODE
        /// </summary>
        public static readonly string ModeDataItem = (ItemSeparator + "MODE");

        /// <summary>
        /// The data item for ALARM
        /// </summary>
        public static readonly string AlarmDataItem = (ItemSeparator + "ALRM");

        /// <summary>
        /// Time out for get data from provider object.
        /// </summary>
        public static readonly int MillisecondsTimeout = -1;
    }
}

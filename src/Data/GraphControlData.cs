/*
 * Component-specific data of a graph control: its data links and its number of data definitions.
 * GraphControls requires the list length to equal this number times a fixed link count per
 * definition.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class GraphControlData : ComponentSpecificData
    {
        public GraphControlData(IList<DataLinkData> dataLinkDataList,
                                    int dataDefinitionCount)
        {
            DataLinkDataList = dataLinkDataList;
            DataDefinitionCount = dataDefinitionCount;
        }

        public IList<DataLinkData> DataLinkDataList
        {
            get;
            private set;
        }

        public int DataDefinitionCount
        {
            get;
            private set;
        }
    }
}

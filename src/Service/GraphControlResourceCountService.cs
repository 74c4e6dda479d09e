/*
 * Counts a graph control's data items and generic names by passing its DataLinkDataList to the
 * shared DataLinkResourceCountService, so graph controls follow the same Value and limit rules as
 * data links. Tag and window queries keep the base behavior of returning empty lists.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal class GraphControlResourceCountService : ComponentSpecificResourceCountService
                                                     , ISingleGNService<ComponentSpecificData>, IMultipleGNService<ComponentSpecificData>
    {
        public override IList<string> GetDataItems(ComponentSpecificData componentSpecificData)
        {
            var graphControlData = componentSpecificData as GraphControlData;
            return DataLinkResourceCountService.Instance.GetDataItems(graphControlData.DataLinkDataList);
        }

        public IList<string> GetSingleGenericNames(ComponentSpecificData componentSpecificData)
        {
            var graphControlData = componentSpecificData as GraphControlData;
            return DataLinkResourceCountService.Instance.GetSingleGenericNames(graphControlData.DataLinkDataList);
        }

        public IList<string> GetMultipleGenericNames(ComponentSpecificData componentSpecificData)
        {
            IList<string> list = new List<string>();
            var graphControlData = componentSpecificData as GraphControlData;
            // The null test is on the incoming argument, not on the cast result. A null argument
            // returns the empty list created above, and any other argument is passed on.
            if (componentSpecificData != null)
            {
                list = DataLinkResourceCountService.Instance.GetMultipleGenericNames(graphControlData.DataLinkDataList);
            }
            return list;
        }
    }
}

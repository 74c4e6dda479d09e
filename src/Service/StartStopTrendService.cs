/*
 * Reports the trend group name of a start/stop-trend link as its one window name, dropping it when
 * empty. The other queries return the base class's empty lists.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal class StartStopTrendService : FunctionLinkResourceCountService
    {
        public override IList<string> GetWindowNames(object entity)
        {
            IList<string> windowNameList = new List<string>();
            var startStopTrendEntity = entity as StartStopTrendEntity;
            AddToCollection(startStopTrendEntity.TrendGroupName, windowNameList);
            return windowNameList;
        }
    }
}

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    using System.Collections.Generic;
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

    internal class TrendResourceCountService : ComponentSpecificResourceCountService,
                                               ISingleGNService<ComponentSpecificData>,
                                               IMultipleGNService<ComponentSpecificData>
    {
        /// <summary>
        /// GetDataItems returns DataItem for TrendData
        /// </summary>
        /// <param name="data">component which is souce here.</param>
        /// <returns>DataItem as IList of string</returns>
        public override IList<string> GetDataItems(ComponentSpecificData data)
        {
            List<string> dataItems = new List<string>();
            // Assumes data is TrendData; another type makes trendData null and the access throws.
            TrendData trendData = data as TrendData;
            // Only trend points reference a data item; groups and tuning trends name a window or
            // tag instead.
            if (trendData.TrendType == TrendType.TrendPoint)
            {
                DataItemServiceHelper.RetrieveDataItems(trendData.TagItemName, dataItems, true);
            }
            
            return dataItems;
        }

        /// <summary>
        /// GetTagNames returns Tag for TrendData
        /// </summary>
        /// <param name="data">component which is souce here.</param>
        /// <returns>Tag as IList of string</returns>
        public override IList<string> GetTagNames(ComponentSpecificData data)
        {
            List<string> tag = new List<string>();
            TrendData trendData = data as TrendData;
            // The tag is added even when null or empty, unlike view names.
            if (trendData.TrendType == TrendType.TuningTrend)
            {
                tag.Add(trendData.TagName);
            }

            return tag;
        }

        /// <summary>
        /// GetWindowNames returns WindowName for TrendData
        /// </summary>
        /// <param name="data">component which is souce here.</param>
        /// <returns>WindowName as IList of string</returns>
        public override IList<string> GetWindowNames(ComponentSpecificData data)
        {
            List<string> windowName = new List<string>();
            TrendData trendData = data as TrendData;
            switch (trendData.TrendType)
            {
                case TrendType.TrendGroup:
                    windowName.Add(trendData.WindowName);
                    break;
            }

            return windowName;
        }

        /// <summary>
        /// get Multiple Generic Names from source TrendData
        /// </summary>
        /// <param name="data">component specific entity which is souce here.</param>
        /// <returns>string</returns>
        public IList<string> GetMultipleGenericNames(ComponentSpecificData data)
        {
            return MultipleGNService.GetMultipleGenericNames(this.GetExpressionsFromTrend(data));
        }

        /// <summary>
        /// GetSingleGenericNames returns list of string of SingleGenericNames
        /// </summary>
        /// <param name="data">component specific entity which is souce here.</param>
        /// <returns>string</returns>
        public IList<string> GetSingleGenericNames(ComponentSpecificData data)
        {
            return GNReplacer.GetSingleGenericNames(this.GetExpressionsFromTrend(data));
        }

        /// <summary>
        /// GetExpressionsFromTrend returns IList string for TrendPoint
        /// </summary>
        /// <param name="data">component which is souce here.</param>
        /// <returns>the tag item name as an expression, when there is one</returns>
        private List<string> GetExpressionsFromTrend(ComponentSpecificData data)
        {
            List<string> dataItemsString = new List<string>();
            TrendData trendData = data as TrendData;
            // Empty tag item names are dropped before the generic-name search.
            if ((trendData.TrendType == TrendType.TrendPoint) &&
                (!string.IsNullOrEmpty(trendData.TagItemName)))
            {
                dataItemsString.Add(trendData.TagItemName);
            }

            return dataItemsString;
        }
    }
}

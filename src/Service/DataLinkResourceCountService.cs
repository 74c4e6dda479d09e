/*
 * Singleton that takes data items and generic names from a list of data links. For each link it
 * reads the Value, and for advanced links also the HighLimit and LowLimit; it inspects no other
 * strings. Tag and window queries return empty lists. The graph-control service delegates to its
 * Instance.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal sealed class DataLinkResourceCountService : IResourceCountService<IList<DataLinkData>>
                                                        ,ISingleGNService<IList<DataLinkData>>, IMultipleGNService<IList<DataLinkData>>
    {
        private DataLinkResourceCountService()
        {

        }

        public IList<string> GetDataItems(IList<DataLinkData> dataLinkDataList)
        {
            var items = new List<string>();
            foreach (var data in dataLinkDataList)
            { 
                DataItemServiceHelper.RetrieveDataItems(data.Value, items, true);

                // Only AdvanceDataLinkData carries limits, so a plain link contributes its Value
                // alone. For each link the order is Value, HighLimit, LowLimit.
                var advanceinfo = data as AdvanceDataLinkData;
                if (advanceinfo != null)
                { 
                    DataItemServiceHelper.RetrieveDataItems(advanceinfo.HighLimit, items, true);
                    DataItemServiceHelper.RetrieveDataItems(advanceinfo.LowLimit, items, true);
                }
            }

            return items;
        }

        public IList<string> GetTagNames(IList<DataLinkData> datalink)
        {
            return new List<string>();
        }

        public IList<string> GetWindowNames(IList<DataLinkData> datalink)
        {
            return new List<string>();
        }

        public IList<string> GetSingleGenericNames(IList<DataLinkData> dataLinkDataList)
        {
            return GNReplacer.GetSingleGenericNames(GetExpressionsFromDataLink(dataLinkDataList));
        }

        private IList<string> GetExpressionsFromDataLink(IList<DataLinkData> dataLinkDataList)
        {
            IList<string> expressions = new List<string>();
            // Expressions keep link order, keep duplicates and drop empty strings. For example, a
            // link with Value "A" followed by an advanced link with an empty Value, HighLimit "B"
            // and LowLimit "A" gives ["A", "B", "A"].
            foreach (var data in dataLinkDataList)
            {
                if (!string.IsNullOrEmpty(data.Value))
                {
                    expressions.Add(data.Value);
                }
                var advanceinfo = data as AdvanceDataLinkData;
                if (advanceinfo == null) continue;
                if (!string.IsNullOrEmpty(advanceinfo.HighLimit))
                {
                    expressions.Add(advanceinfo.HighLimit);
                }
                if (!string.IsNullOrEmpty(advanceinfo.LowLimit))
                {
                    expressions.Add(advanceinfo.LowLimit);
                }
            }
            return expressions;
        }

        public static DataLinkResourceCountService Instance
        {
            get { return instance; }
        }

        public IList<string> GetMultipleGenericNames(IList<DataLinkData> dataLinkDataList)
        {
            return MultipleGNService.GetMultipleGenericNames(GetExpressionsFromDataLink(dataLinkDataList));
        }

        /// <summary>
        /// Created once when the type initializes; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static readonly DataLinkResourceCountService instance = new DataLinkResourceCountService();
    }
}

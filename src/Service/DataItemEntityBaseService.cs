/*
 * Shared service that the function-link repository registers for four entity types. It reads the
 * entity's DataItem, and its ChkCondition only when SpecifyCheckInput is set. It passes these to
 * the data-item helper and to the single and multiple generic-name resolvers.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal class DataItemEntityBaseService : FunctionLinkResourceCountService
    {
        public override IList<string> GetDataItems(object entity)
        {
            var dataItemList = new List<string>();
            var dataItemEntityBase = entity as DataItemEntityBase;
            DataItemServiceHelper.RetrieveDataItems(dataItemEntityBase.DataItem, dataItemList, true);
            
            // ChkCondition counts only while SpecifyCheckInput is true; a condition that is filled
            // in with the flag off is ignored.
            if (dataItemEntityBase.SpecifyCheckInput)
            {
                DataItemServiceHelper.RetrieveDataItems(dataItemEntityBase.ChkCondition, dataItemList, true);
            }
            return dataItemList;
        }

        public override IList<string> GetSingleGenericNames(object entity)
        {
            return GNReplacer.GetSingleGenericNames(GetExpressionsFromEntity(entity));
        }

        public override IList<string> GetMultipleGenericNames(object entity)
        {
            return MultipleGNService.GetMultipleGenericNames(GetExpressionsFromEntity(entity));
        }

        /// <summary>
        /// Both generic-name queries use this list, so they see the same expressions. For example,
        /// DataItem "X" with ChkCondition "Y" and the flag off gives ["X"]. Empty strings are
        /// skipped, so an entity with neither value gives an empty list.
        /// </summary>
        private List<string> GetExpressionsFromEntity(object entity)
        {
            var expressions = new List<string>();
            var dataItemEntityBase = entity as DataItemEntityBase;

            if (!string.IsNullOrEmpty(dataItemEntityBase.DataItem))
            {
                expressions.Add(dataItemEntityBase.DataItem);
            }

            if (!string.IsNullOrEmpty(dataItemEntityBase.ChkCondition) && dataItemEntityBase.SpecifyCheckInput)
            {
                expressions.Add(dataItemEntityBase.ChkCondition);
            }

            return expressions;
        }
    }
}

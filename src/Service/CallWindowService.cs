/*
 * Puts the call-window link's single Parameter into either the tag-name list or the window-name
 * list, depending on the link's target. Each list stays empty when the target doesn't match or the
 * parameter is empty.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal class CallWindowService : FunctionLinkResourceCountService
    {
        public override IList<string> GetTagNames(object entity)
        {
            IList<string> tagList = new List<string>();
            var callWindowEntity = entity as CallWindowEntity;
            var target = callWindowEntity.Target;
            // The range test compares enum values, so it accepts every target whose underlying
            // value lies between SummaryDetailsByTag and AccumulatedValueDisplay inclusive.
            // Because && binds before ||, SEBOL is accepted on its own. Reordering
            // CallWindowTarget changes which targets count.
            if (target >= CallWindowTarget.SummaryDetailsByTag && target <= CallWindowTarget.AccumulatedValueDisplay
                || target == CallWindowTarget.SEBOL)
            {
                AddToCollection(callWindowEntity.Parameter, tagList);
            }

            return tagList;
        }

        public override IList<string> GetWindowNames(object entity)
        {
            IList<string> windowNameList = new List<string>();
            var callWindowEntity = entity as CallWindowEntity;
            if (callWindowEntity.Target == CallWindowTarget.DisplayByWindowName)
            {
                AddToCollection(callWindowEntity.Parameter, windowNameList);
            }

            return windowNameList;
        }
    }
}

/*
 * Applies the call-window target rules to a view-switch-in-frame link. Its Parameter becomes a tag
 * name for tag-based targets and a window name for DisplayByWindowName. Empty parameters are
 * dropped.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal class ViewSwitchInFrameService : FunctionLinkResourceCountService
    {
        public override IList<string> GetTagNames(object entity)
        {
            IList<string> tagList = new List<string>();
            var viewSwitchInFrameEntity = entity as ViewSwitchInFrameEntity;
            var target = viewSwitchInFrameEntity.Target;
            // This test uses enum order: a target valued between SummaryDetailsByTag and
            // AccumulatedValueDisplay inclusive, or SEBOL, counts as a tag target.
            if (target >= CallWindowTarget.SummaryDetailsByTag && target <= CallWindowTarget.AccumulatedValueDisplay
                || target == CallWindowTarget.SEBOL)
            {
                AddToCollection(viewSwitchInFrameEntity.Parameter, tagList);
            }
            return tagList;
        }

        public override IList<string> GetWindowNames(object entity)
        {
            IList<string> windowNameList = new List<string>();
            var viewSwitchInFrameEntity = entity as ViewSwitchInFrameEntity;
            // Only DisplayByWindowName counts here; any other target returns an empty list.
            if (viewSwitchInFrameEntity.Target == CallWindowTarget.DisplayByWindowName)
            {
                AddToCollection(viewSwitchInFrameEntity.Parameter, windowNameList);
            }

            return windowNameList;
        }
    }   
}

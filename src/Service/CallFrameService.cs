/*
 * Collects the window names that a call-frame function link refers to. It takes between one and
 * four of the entity's view slots, depending on its frame type. Each slot goes through the
 * inherited AddToCollection, so null or empty views are dropped.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal class CallFrameService : FunctionLinkResourceCountService
    {
        public override IList<string> GetWindowNames(object entity)
        {
            var windowNames = new List<string>();
            var callFrameEntity = entity as CallFrameEntity;
            
            // The frame type sets how many view slots count: InWindow uses one, InPanel and
            // InGraph use two, InTopGraph and InBottomGraph use three, and InBottomD3DScreen uses
            // four. Any other type returns an empty list. For example, InPanel with View1 "W1" and
            // an empty View2 returns ["W1"].
            switch(callFrameEntity.FrmType)
            {
                case FrameType.InWindow:
                    AddToCollection(callFrameEntity.View1, windowNames);
                    break;
                case FrameType.InPanel:
                case FrameType.InGraph:
                    AddToCollection(callFrameEntity.View1, windowNames);
                    AddToCollection(callFrameEntity.View2, windowNames);
                    break;
                case FrameType.InTopGraph:
                case FrameType.InBottomGraph:
                    AddToCollection(callFrameEntity.View1, windowNames);
                    AddToCollection(callFrameEntity.View2, windowNames);
                    AddToCollection(callFrameEntity.View3, windowNames);
                    break;
                case FrameType.InBottomD3DScreen:
                    AddToCollection(callFrameEntity.View1, windowNames);
                    AddToCollection(callFrameEntity.View2, windowNames);
                    AddToCollection(callFrameEntity.View3, windowNames);
                    AddToCollection(callFrameEntity.View4, windowNames);
                    break;
            }

            return windowNames;
        }   
    }
}

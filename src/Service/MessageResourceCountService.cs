/*
 * Reports a message component's Parameter as a tag name only for selectable or operation-guide
 * messages whose range is Tag. Any other combination gives an empty list.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal class MessageResourceCountService : ComponentSpecificResourceCountService
    {
        public override IList<string> GetTagNames(ComponentSpecificData data)
        {
            IList<string> tagnames = new List<string>();
            var messagedata = data as MessageData;
            if (messagedata.MessageType == MessageType.SelectableMsg || messagedata.MessageType == MessageType.OperationGuideMsg)
            {
                if (messagedata.MessageRange == MessageRange.Tag)
                {
                    // The parameter is added with no empty check, so a Tag-range message with no
                    // parameter still yields one entry.
                    tagnames.Add(messagedata.Parameter);
                }
            }

            return tagnames;
        }
    }
}

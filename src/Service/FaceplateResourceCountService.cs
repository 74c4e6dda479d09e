/*
 * Reports the faceplate's TagName as the only tag name of the component.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal class FaceplateResourceCountService : ComponentSpecificResourceCountService
    {
        public override IList<string> GetTagNames(ComponentSpecificData data)
        {
            var faceplatedata = data as FaceplateData;
            var tagnames = new List<string>();
            // The tag is added as it is, with no empty check, so the list always has exactly one
            // entry.
            tagnames.Add(faceplatedata.TagName);
            return tagnames;
        }
    }
}

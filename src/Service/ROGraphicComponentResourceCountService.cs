/*
 * Reports the unit name of RO graphic component data as its only tag name.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    /// <summary>
    /// Custom RO GraphicComponent class Resource Count Service.
    /// </summary>
    class ROGraphicComponentResourceCountService : ComponentSpecificResourceCountService
    {
        public override IList<string> GetTagNames(ComponentSpecificData data)
        {
            List<string> tagNames = new List<string>();
            ROGraphicComponentData rOgraphicComponentData = data as ROGraphicComponentData;
            // A null or empty unit name gives an empty list; otherwise the list holds exactly one
            // entry.
            if (!string.IsNullOrEmpty(rOgraphicComponentData.UnitName))
            {
                tagNames.Add(rOgraphicComponentData.UnitName);
            }
            return tagNames;
        }       
    }
}

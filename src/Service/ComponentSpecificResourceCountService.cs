/*
 * Base class for component resource counting. Every query returns a new empty list unless a
 * subclass overrides it, so a component service overrides only the resource kinds its component
 * references.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal abstract class ComponentSpecificResourceCountService : IResourceCountService<ComponentSpecificData>
    {
        public virtual IList<string> GetDataItems(ComponentSpecificData componentSpecificData)
        {
            return new List<string>();
        }

        public virtual IList<string> GetTagNames(ComponentSpecificData componentSpecificData)
        {
            return new List<string>();
        }

        public virtual IList<string> GetWindowNames(ComponentSpecificData componentSpecificData)
        {
            return new List<string>();
        }
    }
}

/*
 * Pairs a component's generic names with its resolved binding sets; both are fixed at construction
 * and stored as given.
 */
using System.Collections.Generic;
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    class ResolvedGenericNamePerComponent
    {
        public IEnumerable<string> GenericNames { get; private set; }

        public QueryBindingSetList ResolvedBindingSets { get; private set; }

        public ResolvedGenericNamePerComponent(IEnumerable<string> gns, QueryBindingSetList localSets)
        {
            this.GenericNames = gns;
            this.ResolvedBindingSets = localSets;
        }
    }
}

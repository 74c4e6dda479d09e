/*
 * Holds resolved binding sets and finds one by its set number.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    class QueryBindingSetList : List<QueryBindingSet>
    {
        /// <summary>
        /// Scans the list in order and returns the first set with a matching number, or null when
        /// none matches.
        /// </summary>
        public QueryBindingSet GetBindSet(int setNumber)
        {
            for (int index = 0; index < this.Count; index++)
            {
                QueryBindingSet bindSet = this[index];
                if (bindSet.SetNumber == setNumber)
                {
                    return bindSet;
                }
            }
            return null;

        }
    }
}

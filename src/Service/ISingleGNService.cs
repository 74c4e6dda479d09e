/*
 * Returns the single generic names found in the expressions of source T.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal interface ISingleGNService<T>
    {
      IList<string> GetSingleGenericNames(T sourceData);
    }
}

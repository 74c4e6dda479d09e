/*
 * Returns the multiple generic names found in the expressions of a source T.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal interface IMultipleGNService<T>
    {
        IList<string> GetMultipleGenericNames(T sourceData);
    }
}

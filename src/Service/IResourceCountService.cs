/*
 * Extracts data items, tag names and window names from a source T, each as its own list.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal interface IResourceCountService<T>
    {
        IList<string> GetDataItems(T sourceData);

        IList<string> GetTagNames(T sourceData);

        IList<string> GetWindowNames(T sourceData);
    }
}

/*
 * Returns color-change and blink data item strings derived from source data of type T.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal interface IColorBlinkDataItemsService<T>
    {
        IList<string> GetColorBlinkDataItems(T sourceData);
    }
}

/*
 * Yields blinking-related expressions from T; the modifier implementation adds one per matching
 * action.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal interface IModifierBlinkingExpressionService<T>
    {
    IList<string> GetAlarmBlinkingExpression(T sourceData);
    }
}

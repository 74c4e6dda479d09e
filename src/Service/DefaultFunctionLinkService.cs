/*
 * Fallback function-link service: with no overrides, every query returns an empty list.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal class DefaultFunctionLinkService : FunctionLinkResourceCountService
    { 
    }
}

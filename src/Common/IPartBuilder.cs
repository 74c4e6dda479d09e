/*
 * A part receives the next Task<T, U> and returns a Task<T, U> built from it.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    internal interface IPartBuilder<T, U>
    {
        Task<T, U> Build(Task<T, U> next);
    }
}

/*
 * Returns a resource count service of type T chosen for the given U object.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal interface IResourceCountServicesRepository<T, U>
    {
        T GetResourceCountService(U obj);
    }
}

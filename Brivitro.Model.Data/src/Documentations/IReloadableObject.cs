/*
 * Requires a Reload method whose input is typed only as object.
 */
namespace Brivitro.Model.Data.Documentations
{
    public interface IReloadableObject
    {
        void Reload(object inputObject);
    }
}

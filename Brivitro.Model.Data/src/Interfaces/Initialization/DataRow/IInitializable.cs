/*
 * Requires initializing an object from a System.Data.DataRow.
 */
namespace Brivitro.Model.Data.Interfaces.Initialization.DataRow
{
    public interface IInitializable
    {
        void Initialize(System.Data.DataRow dataRow);
    }
}

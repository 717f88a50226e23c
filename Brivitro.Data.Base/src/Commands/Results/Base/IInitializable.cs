/*
 * Contract for types that initialize themselves from a single System.Data.DataRow.
 */
namespace Brivitro.Data.Base.Commands.Results.Base
{
    public interface IInitializable
    {
        void Initialize(System.Data.DataRow dataRow);
    }
}

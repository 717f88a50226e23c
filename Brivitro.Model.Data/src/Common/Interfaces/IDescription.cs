/*
 * Exposes a single read-only Description string.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IDescription
    {
        string Description { get; }
    }
}

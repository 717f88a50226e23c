/*
 * Exposes a read-only Status value held as a string.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IStatus
    {
        string Status { get; }
    }
}

/*
 * Exposes a single read-only Definition string.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IDefinition
    {
        string Definition { get; }
    }
}

/*
 * Exposes a single read-only DescriptionSource string.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IDescriptionSource
    {
        string DescriptionSource { get; }
    }
}

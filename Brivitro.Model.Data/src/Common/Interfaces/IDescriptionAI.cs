/*
 * Exposes a single read-only string property named DescriptionAI.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IDescriptionAI
    {
        string DescriptionAI { get; }
    }
}

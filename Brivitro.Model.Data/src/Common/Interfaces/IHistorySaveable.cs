/*
 * Exposes the id, title, description and plain-text description of an object.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IHistorySaveable
    {
        int Id { get; }
        string Title { get; }
        string Description { get; }
        string DescriptionPlain { get; }
    }
}

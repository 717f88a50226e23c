/*
 * Read-only contract exposing a single optional mapping id, which may be null.
 */
namespace Brivitro.Model.Data.BusinessGlossary.Interfaces
{
    public interface ILinkedObject
    {
        int? MappingId { get; }
    }
}

/*
 * Exposes the optional mapping id of a linked object.
 */
namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary.Interfaces
{
    public interface ILinkedObject
    {
        int? MappingId { get; }
    }
}

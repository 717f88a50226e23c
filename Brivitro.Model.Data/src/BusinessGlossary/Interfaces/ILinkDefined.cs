/*
 * Read-only contract for an object's type and id, with optional term and element ids.
 */
namespace Brivitro.Model.Data.BusinessGlossary.Interfaces
{
    public interface ILinkDefined
    {
        int? TermId { get; }
        string ObjectType { get; }

        int ObjectId { get; }

        int? ElementId { get; }
    }
}

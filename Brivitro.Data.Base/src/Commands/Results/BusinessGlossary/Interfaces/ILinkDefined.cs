/*
 * Identifies a link between a glossary term and an object, and optionally one element of that
 * object.
 */
namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary.Interfaces
{
    public interface ILinkDefined
    {
        int? TermId { get; }
        string ObjectType { get; }
        int ObjectId { get; }
        int? ElementId { get; }
    }
}

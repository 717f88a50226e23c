/*
 * Adds an optional term id to the object and element identity of the linkable base.
 */
namespace Brivitro.Model.Data.Glossary.Interfaces
{
    public interface IGlossaryMappingInsertable : ILinkableBase
    {
        int? TermId { get; }
    }
}

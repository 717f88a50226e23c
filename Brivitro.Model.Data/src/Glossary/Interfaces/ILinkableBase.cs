/*
 * Identifies an object by type and id, and optionally an element within it. The element id is
 * nullable.
 */
namespace Brivitro.Model.Data.Glossary.Interfaces
{
    public interface ILinkableBase
    {
        string ObjectType { get; }
        int ObjectId { get; }
        int? ElementId { get; }
        string ElementType { get; }
    }
}

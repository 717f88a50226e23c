/*
 * Gives an optional parent id and the parent's object type as text.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IObjectWithParent
    {
        int? ParentId { get; }
        string ParentObjectType { get; }
    }
}

/*
 * Exposes a required id, an optional lookup id and a full name.
 */
namespace Brivitro.Model.Data.Common.Interfaces.DragDrop
{
    public interface ILookupDraggable
    {
        int Id { get; }
        int? LookupId { get; }
        string FullName { get; }
    }
}

/*
 * Exposes a single read-only integer Id, which ITermDraggable builds on.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IId
    {
        int Id { get; }
    }
}

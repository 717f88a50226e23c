/*
 * Exposes a read-only Title, which ITermDraggable and IBasicData extend.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface ITitle
    {
        string Title { get; }
    }
}

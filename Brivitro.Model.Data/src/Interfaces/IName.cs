/*
 * Exposes a read-only Name string, which INameSource and ITermDraggable extend.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IName
    {
        string Name { get; }
    }
}

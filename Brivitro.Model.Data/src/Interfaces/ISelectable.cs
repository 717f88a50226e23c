/*
 * Exposes a settable IsSelected flag that the other selectable contracts build on.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}

/*
 * Adds a settable Title to the selectable contract.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface ISelectableWithTitle : ISelectable
    {
        string Title { get; set; }
    }
}

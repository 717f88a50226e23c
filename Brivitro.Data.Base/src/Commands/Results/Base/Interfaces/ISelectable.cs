/*
 * Lets a row carry a selection flag that a list can toggle.
 */
namespace Brivitro.Data.Base.Commands.Results.Base.Interfaces
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}

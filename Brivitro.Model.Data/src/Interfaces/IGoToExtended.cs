/*
 * Adds an optional element id and its object type to the go-to data.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IGoToExtended: IGoTo
    {
        int? ElementId { get; }
        string ElementObjectType { get; }
    }
}

/*
 * Pairs a required database id with an optional linked source id.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IObjectWithLinkedSource
    {
        int? LinkedSourceId { get; }
        int DatabaseId { get; }
    }
}

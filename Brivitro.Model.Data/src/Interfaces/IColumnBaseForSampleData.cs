/*
 * Adds a flag telling whether to show the column when sample data is loaded from cache.
 */
namespace Brivitro.Model.Data.Interfaces
{
    public interface IColumnBaseForSampleData : IColumnBase
    {
        bool ShowColumnWhenLoadingSampleDataFromCache { get; }
    }
}

/*
 * Names the filters for data dictionary trees: by database, by class, or by name.
 */
namespace Brivitro.Repository.Services.Features.Menus.Enums;

public static class DataDictionaryFiltersEnum
{
    public enum DataDictionaryFilters
    {
        DatabaseIn,
        ClassIn,
        Name,
    }
}

/*
 * The QueryFilters enum is nested in a static class, so callers refer to it as
 * QueryFiltersEnum.QueryFilters. Its values number from Text as 0 up to Name as 6.
 */
namespace Brivitro.Repository.Services.Filters
{
    public static class QueryFiltersEnum
    {
        public enum QueryFilters
        {
            Text,
            TypeIn,
            TypeEqual,
            TypeNotEqual,
            ClassIn,
            DatabaseIn,
            Name
        }
    }
}

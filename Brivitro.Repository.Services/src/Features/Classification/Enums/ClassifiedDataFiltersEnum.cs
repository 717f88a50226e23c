/*
 * Wraps the classified-data filter enum, whose only member is Text, in a static class.
 */
namespace Brivitro.Repository.Services.Features.Classification.Enums;

public static class ClassifiedDataFiltersEnum
{
    public enum ClassifiedDataFilters
    {
        Text
    }
}

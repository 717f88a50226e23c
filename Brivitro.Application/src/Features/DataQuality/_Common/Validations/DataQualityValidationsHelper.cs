/*
 * Shared numeric limits for data quality validation: the failed-rows limit range and the maximum
 * lengths of rule name, library and dimension.
 */
namespace Brivitro.Application.Features.DataQuality._Common.Validations;

public static class DataQualityValidationsHelper
{
    public static readonly int maxFailedRowsLimit = 1000;
    public static readonly int minFailedRowsLimit = 1;
    public static readonly int maxRuleNameLength = 500;
    public static readonly int maxRuleLibraryLength = 100;
    public static readonly int maxRuleDimensionLength = 100;
}

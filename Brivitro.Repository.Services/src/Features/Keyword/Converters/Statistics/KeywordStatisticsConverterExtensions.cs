/*
 * Converts one table's space row into a DTO and adds that table's share of the caller's total
 * space as a percentage; a null row gives null.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics;
using Brivitro.Repository.Services.Features.Keyword.DTOS.Statistics;

namespace Brivitro.Repository.Services.Features.Keyword.Converters.Statistics
{
    public static class KeywordStatisticsConverterExtensions
    {
        public static KeywordStatisticsDTO ConvertToDTO(this KeywordStatistics keywordStatistics, decimal allTablesSpace)
        {
            if (keywordStatistics is null)
            {
                return null;
            }

            return new KeywordStatisticsDTO
            {
                TableName = keywordStatistics.TableName,
                TableGroup = keywordStatistics.TableGroup,
                Rows = keywordStatistics.Rows,
                TotalSpaceMb = keywordStatistics.TotalSpaceMb,
                Percentage = (keywordStatistics.TotalSpaceMb / allTablesSpace) * 100
            };
        }
    }
}

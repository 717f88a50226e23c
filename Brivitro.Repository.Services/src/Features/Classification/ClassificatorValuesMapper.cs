/*
 * Converts classification query rows into DTOs that carry a percentage. Each method returns an
 * empty sequence when IsNullOrEmpty reports the input as null or empty. Otherwise it projects
 * every row lazily and gets the percentage from PercentageCalculator.Count, using 0 when that
 * returns null. The two statistics methods also resolve the database type and object class through
 * DbmsService and ClassService.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models.Query.Classification;
using Brivitro.Repository.Services.Features.Classification.DTO;
using Brivitro.Repository.Services.Features.Classification.DTO.Statistics;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Classification
{
    public class ClassificatorValuesMapper
    {
        public IEnumerable<ClassificationClassificatorValueDTO> GetClassificatorValues(IEnumerable<ClassificatorValue> values)
        {
            if (values.IsNullOrEmpty())
                return [];

            // The total is the sum of all counts, so each value's percentage is measured against
            // the whole set. The input is enumerated here and again by the Select below.
            int total = values.Sum(x => x.Count);
            // The result is deferred and sorted so the highest percentage comes first.
            return values
                .Select(pair =>
                {
                    // A null result from the calculator becomes 0 through default.
                    decimal percentage = PercentageCalculator.Count(pair.Count, total) ?? default;
                    return new ClassificationClassificatorValueDTO(pair.Value, pair.Count, percentage);
                })
                .OrderByDescending(x => x.Percentage);
        }

        public IEnumerable<ClassificationDataSourceTypeStatisticDTO> GetDataSourceTypeValuesStatistics(IEnumerable<ClassificationDataSourceStats> values)
        {
            if (values.IsNullOrEmpty())
                return [];

            return values
                .Select(dataSource =>
                {
                    // Each data source's percentage is its classified count over its own total,
                    // not over all the rows.
                    decimal percentage = PercentageCalculator.Count(dataSource.ClassifiedCount, dataSource.TotalCount) ?? default;
                    return new ClassificationDataSourceTypeStatisticDTO(dataSource.DatabaseId, dataSource.DatabaseTitle, dataSource.TotalCount, dataSource.ClassifiedCount, percentage,
                        DbmsService.GetDbms(dataSource.DatabaseType), ClassService.GetClass(dataSource.ObjectClass));
                });
        }

        public IEnumerable<ClassificationObjectTypeStatisticDTO> GetObjectTypesTypeValuesStatistics(IEnumerable<ClassificationStats> values)
        {
            if (values.IsNullOrEmpty())
                return [];

            return values
                .Select(dataSource =>
                {
                    // The same per-row ratio is used as for data sources, but no database fields
                    // are carried.
                    decimal percentage = PercentageCalculator.Count(dataSource.ClassifiedCount, dataSource.TotalCount) ?? default;
                    return new ClassificationObjectTypeStatisticDTO(dataSource.TotalCount, dataSource.ClassifiedCount, percentage, ClassService.GetClass(dataSource.ObjectClass));
                });
        }
    }
}

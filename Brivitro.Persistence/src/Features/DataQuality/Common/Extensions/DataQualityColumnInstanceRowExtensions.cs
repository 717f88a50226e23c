/*
 * Adds one fixed, SQL-translated sort order for queries over flattened column rule instance rows.
 */
using System.Linq.Expressions;
using Brivitro.Persistence.Features.DataQuality.Instances.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.DataQuality.Common.Extensions;

public static class DataQualityColumnInstanceRowExtensions
{
    /// <summary>
    /// StartDate plus 30 seconds, counted in whole minutes from DateTime.MinValue, rounds to the
    /// nearest minute: 10:04:40 and 10:05:20 both give 10:05 and tie, so descending severity and
    /// then the text keys decide their order.
    /// </summary>
    public static IQueryable<DataQualityColumnInstanceRaw> OrderDefault(this IQueryable<DataQualityColumnInstanceRaw> query) =>
        query.OrderByDescending(instance => EF.Functions.DateDiffMinute(DateTime.MinValue, instance.StartDate.Value.AddSeconds(30)))
            .ThenByDescending(instance => instance.SeverityIndex)
            .ThenBy(instance => instance.Status)
            .ThenBy(instance => instance.DatabaseTitle)
            .ThenBy(instance => instance.TableDisplayNameFilter)
            .ThenBy(instance => instance.ColumnDisplayNameFilter)
            .ThenBy(instance => instance.RuleName);
}

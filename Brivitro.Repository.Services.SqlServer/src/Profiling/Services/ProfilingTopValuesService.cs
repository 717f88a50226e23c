/*
 * Supplies the most frequent values for profiled columns. GetTopValuesFromDb runs one embedded SQL
 * query for all columns whose ValuesListMode is "T". GetTopValuesDTO then takes one column's rows
 * from that result and sorts them by row count, highest first.
 */
using Brivitro.Repository.Services.Features.Profiling.DTO;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Threading;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Shared.Tools;

namespace Brivitro.Repository.Services.SqlServer.Features.Profiling.Services;

public class ProfilingTopValuesService : BaseService, IProfilingTopValuesService
{
    public ProfilingTopValuesService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public IEnumerable<TopValueListItemDTO> GetTopValuesDTO(Columns column, IEnumerable<TopValuesResult> topValues)
    {
        return topValues
            .Where(x => x.ColumnId == column.ColumnId)
            .Select(x => new TopValueListItemDTO(x.RowCount, x.Value))
            .OrderByDescending(x => x.RowCount);
    }

    public Task<List<TopValuesResult>> GetTopValuesFromDb(IEnumerable<Columns> columns, CancellationToken ct)
    {
        var sql = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.Profiling.TopValues.sql");
        
        // A null ValuesListMode counts as not "T", so that column is excluded.
        var columnWithValuesListModeIds = columns.Where(x => x.ValuesListMode?.Equals("T") ?? false)
            .Select(x => x.ColumnId);

        // Example: qualifying ids 7 and 12 turn the placeholder into " AND column_id in (7,12)";
        // with no qualifying ids the placeholder is removed.
        sql = sql.Replace("{@CUSTOM_PARAMETER_COLUMN_IDS}",
            columnWithValuesListModeIds.Count() > 0
                ? $" AND column_id in ({string.Join(',', columnWithValuesListModeIds)})"
                : string.Empty);

        // The id filter is applied again to the query result, so with no qualifying columns the
        // list comes back empty.
        return RepositoryContext.TopValuesResult.FromSqlRaw(sql)
            .Where(x => columnWithValuesListModeIds.Contains(x.ColumnId))
            .ToListAsync(ct);
    }
}

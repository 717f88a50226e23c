/*
 * Returns the column-level lineage rows that involve a given report-category object. It uses the
 * same base script and user parameter as the other lineage services, with a filter composed over
 * the raw SQL.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces.Query;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.ColumnLevel.Services;

public class ReportsColumnDataLineageQueryService : BaseColumnDataLineageQueryService, IReportsColumnDataLineageQueryService
{
    public ReportsColumnDataLineageQueryService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService) :
        base(repositoryContext, currentUserService)
    {
    }

    public async Task<IEnumerable<ColumnDataLineageResult>> GetData(int objectId)
    {
        // These are the report type names as text, matched against the type columns of each row.
        List<string> listOfObjectTypes = SharedObjectTypeEnum.GetTypesStoredInReportsTable()
            .Select(x => SharedObjectTypeEnum.TypeToString(x)).ToList();
        // For objectId 7, a row with OutflowObjectId 7 and a report type on the outflow side is
        // kept. A row whose id 7 sits on a side typed as a table is not. Both column ids must be
        // present, so only column-to-column links remain.
        return await RepositoryContext.ColumnDataLineageResult.FromSqlRaw(GetBaseQuery(), GetUserParameter()).Where(x =>
                !string.IsNullOrEmpty(x.InflowObjectType) && !string.IsNullOrEmpty(x.OutflowObjectType) &&
                ((x.InflowObjectId == objectId && listOfObjectTypes.Contains(x.InflowObjectType)) ||
                 (x.OutflowObjectId == objectId && listOfObjectTypes.Contains(x.OutflowObjectType)) ||
                 (x.ProcessorId == objectId && listOfObjectTypes.Contains(x.ProcessorType))) &&
                x.InflowColumnId.HasValue && x.OutflowColumnId.HasValue).ToListAsync();
    }
}

/*
 * Returns the column-level lineage rows for a given table-category object. It filters the shared
 * lineage script the same way as the procedure and report services. It also keeps only rows whose
 * status matches actualStatusCode.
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

public class TablesColumnDataLineageQueryService : BaseColumnDataLineageQueryService, ITablesColumnDataLineageQueryService
{
    /// <summary>
    /// Each row's Status is compared against this value inside the query, so rows with any other
    /// status code, or with none, are excluded.
    /// </summary>
    private readonly string actualStatusCode = "A";

    public TablesColumnDataLineageQueryService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService) :
        base(repositoryContext, currentUserService)
    {
    }

    public async Task<IEnumerable<ColumnDataLineageResult>> GetData(int objectId)
    {
        List<string> listOfObjectTypes = SharedObjectTypeEnum.GetTypesStoredInTablesTable()
            .Select(x => SharedObjectTypeEnum.TypeToString(x)).ToList();
        // Apart from the status check, this predicate is the same as the ones in the procedure and
        // report services. Changes to the matching rules have to be made in all three.
        return await RepositoryContext.ColumnDataLineageResult.FromSqlRaw(GetBaseQuery(), GetUserParameter()).Where(x =>
                x.Status == actualStatusCode && !string.IsNullOrEmpty(x.InflowObjectType) && !string.IsNullOrEmpty(x.OutflowObjectType) &&
                ((x.InflowObjectId == objectId && listOfObjectTypes.Contains(x.InflowObjectType)) ||
                 (x.OutflowObjectId == objectId && listOfObjectTypes.Contains(x.OutflowObjectType)) ||
                 (x.ProcessorId == objectId && listOfObjectTypes.Contains(x.ProcessorType))) &&
                x.InflowColumnId.HasValue && x.OutflowColumnId.HasValue).ToListAsync();
    }
}

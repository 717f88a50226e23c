/*
 * Returns the column-level lineage rows that involve a given procedure-category object. It runs
 * the shared lineage script with the current user's parameter. EF Core then composes a LINQ filter
 * over the raw SQL to narrow the result.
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

public class ProceduresColumnDataLineageQueryService : BaseColumnDataLineageQueryService, IProceduresColumnDataLineageQueryService
{
    public ProceduresColumnDataLineageQueryService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService) :
        base(repositoryContext, currentUserService)
    {
    }

    public async Task<IEnumerable<ColumnDataLineageResult>> GetData(int objectId)
    {
        // These are type names as strings, because the rows carry object types as text.
        List<string> listOfObjectTypes = SharedObjectTypeEnum.GetTypesStoredInProceduresTable()
            .Select(x => SharedObjectTypeEnum.TypeToString(x)).ToList();
        // A row is kept when its inflow, outflow or processor id equals objectId and that same
        // side's type belongs to this category. An object from another category with the same
        // numeric id therefore does not match. Rows missing either type or either column id are
        // dropped.
        return await RepositoryContext.ColumnDataLineageResult.FromSqlRaw(GetBaseQuery(), GetUserParameter())
            .Where(x => !string.IsNullOrEmpty(x.InflowObjectType) && !string.IsNullOrEmpty(x.OutflowObjectType) &&
                        ((x.InflowObjectId == objectId && listOfObjectTypes.Contains(x.InflowObjectType)) ||
                         (x.OutflowObjectId == objectId && listOfObjectTypes.Contains(x.OutflowObjectType)) ||
                         (x.ProcessorId == objectId && listOfObjectTypes.Contains(x.ProcessorType))) &&
                        x.InflowColumnId.HasValue && x.OutflowColumnId.HasValue).ToListAsync();
    }
}

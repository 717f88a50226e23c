/*
 * Loads raw column lineage result rows for one object id, asynchronously and without a
 * cancellation token.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces.Query;
public interface IColumnDataLineageQueryService
{
    Task<IEnumerable<ColumnDataLineageResult>> GetData(int objectId);
}

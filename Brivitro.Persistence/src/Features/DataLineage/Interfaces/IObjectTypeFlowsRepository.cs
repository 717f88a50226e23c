/*
 * Contract for lineage statistics by object type: counters per object type, and flows between
 * object types with their counters.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;

namespace Brivitro.Persistence.Features.DataLineage.Interfaces;

public interface IObjectTypeFlowsRepository
{
    Task<IList<ObjectTypeWithCounter>> GetObjectTypeWithCounters(CancellationToken cancellationToken = default);
    Task<IList<DataLineageObjectTypeFlow>> GetObjectTypeFlowWithCounters(CancellationToken cancellationToken = default);
}

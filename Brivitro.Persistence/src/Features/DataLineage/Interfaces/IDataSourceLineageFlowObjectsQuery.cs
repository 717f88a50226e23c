/*
 * Read-only query describing a lineage flow between two data sources. Each side has an id, a type
 * string and context objects, and the SieveModel holds filtering, sorting and paging.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Sieve.Models;

namespace Brivitro.Persistence.Features.DataLineage.Interfaces;

public interface IDataSourceLineageFlowObjectsQuery
{
    int InflowDataSourceId { get; }
    String InflowDataSourceType { get; }
    ICollection<ObjectIdWithType> InflowContextObjects { get; }
    int OutflowDataSourceId { get; }
    String OutflowDataSourceType { get; }
    ICollection<ObjectIdWithType> OutflowContextObjects { get; }
    SieveModel SieveModel { get; }
}

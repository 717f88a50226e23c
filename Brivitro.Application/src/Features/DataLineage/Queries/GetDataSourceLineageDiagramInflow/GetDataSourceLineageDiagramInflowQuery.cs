/*
 * Request for the inflow side of a data source's lineage diagram, answered with the full diagram's
 * response type and carrying the source id, type string and context objects.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagram;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using MediatR;
using System.Collections.Generic;

namespace Brivitro.Application.Features.DataLineage.Queries.GetDataSourceLineageDiagramInflow;

public class GetDataSourceLineageDiagramInflowQuery : IQueryRequest<GetDataSourceLineageDiagramResponse>
{
    public int DataSourceId { get; init; }
    public string DataSourceType { get; init; }
    public ICollection<ObjectIdWithType> ContextObjects { get; init; }
}

/*
 * Parameterless mediator query whose response is the global lineage diagram.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.DataLineage.Queries.GetGlobalLineageDiagram;

public record GetGlobalLineageDiagramQuery : IQueryRequest<GetGlobalLineageDiagramResponse>;

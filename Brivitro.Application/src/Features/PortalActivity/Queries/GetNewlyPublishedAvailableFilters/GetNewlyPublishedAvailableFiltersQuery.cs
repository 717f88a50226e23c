/*
 * Parameterless request for the filter values offered on the newly published list, answered as
 * strings.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetNewlyPublishedAvailableFilters;

public sealed class GetNewlyPublishedAvailableFiltersQuery : IQueryRequest<CollectionResponse<string>>
{
}

/*
 * Declares the badge link log query, which inherits Sieve's sorting, filtering and paging fields
 * and returns a collection of log entries, and an authorizer that requires the license to include
 * the catalogue badges integrity report functionality.
 */
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.Application.Common.Results;
using Brivitro.LicenseShared.Licenses.Enums;
using MediatR;
using Sieve.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksLog;

public class GetLinksLogQuery : SieveModel, IQueryRequest<CollectionResponse<BadgeLinkLogEntryDTO>>
{
}

public class GetLinksLogQueryAuthorizer : PermissionAuthorizer<GetLinksLogQuery>
{
    public GetLinksLogQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.CatalogueBadgesIntegrityReport);
    }
}

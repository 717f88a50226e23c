/*
 * Defines the query for tables without a primary key and its authorizer. The query carries Sieve
 * filter, sort and paging options and returns a collection response. The authorizer requires the
 * CustomDomains license functionality.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;
using Sieve.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetTablesWithoutPK;

public class GetTablesWithoutPKQuery : SieveModel, IQueryRequest<CollectionResponse<TableWithoutPKDTO>>
{
}

public class GetTablesWithoutPKQueryAuthorizer : PermissionAuthorizer<GetTablesWithoutPKQuery>
{
    public GetTablesWithoutPKQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.CustomDomains);
    }
}

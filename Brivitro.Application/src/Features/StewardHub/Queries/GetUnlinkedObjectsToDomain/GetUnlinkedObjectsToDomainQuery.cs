/*
 * Defines a query that carries Sieve filtering, sorting and paging settings plus a domain type and
 * returns a collection of steward hub asset DTOs. Its authorizer requires the StewardHub
 * functionality license before the query may run.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;
using Sieve.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetUnlinkedObjectsToDomain;

public record GetUnlinkedObjectsToDomainQuery(SieveModel SieveModel, DomainTypeEnum DomainType) : IQueryRequest<CollectionResponse<StewardHubAssetDTO>>;

public class GetUnlinkedObjectsToDomainQueryAuthorizer : PermissionAuthorizer<GetUnlinkedObjectsToDomainQuery>
{

  public GetUnlinkedObjectsToDomainQueryAuthorizer()
  {
    Require().License(FunctionalityEnum.Functionality.StewardHub);
  }
}

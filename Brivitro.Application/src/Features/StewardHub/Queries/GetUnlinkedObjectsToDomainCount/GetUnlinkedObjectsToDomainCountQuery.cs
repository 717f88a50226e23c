/*
 * Query counting assets not linked to a domain of a given type. It is a positional record holding
 * Sieve options and the domain type. Its authorizer requires the CustomDomains license
 * functionality.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.LicenseShared.Licenses.Enums;
using Sieve.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetUnlinkedObjectsToDomainCount;

/// <summary>
/// Holds a SieveModel as a member instead of inheriting from it, as the other queries do.
/// </summary>
public record GetUnlinkedObjectsToDomainCountQuery(SieveModel SieveModel, DomainTypeEnum DomainType) : IQueryRequest<int>;

public class GetUnlinkedObjectsToDomainCountQueryAuthorizer : PermissionAuthorizer<GetUnlinkedObjectsToDomainCountQuery>
{
    public GetUnlinkedObjectsToDomainCountQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.CustomDomains);
    }
}

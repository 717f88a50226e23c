/*
 * Query counting term suggestions, with Sieve options and an optional data source id filter. Its
 * authorizer requires the CustomDomains license functionality.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Sieve.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetTermSuggestionsCount;

public sealed class GetTermSuggestionsCountQuery : SieveModel, IQueryRequest<int>
{
    /// <summary>
    /// Left null when omitted; the validator skips null, so the repository receives it as is.
    /// </summary>
    public ICollection<int> DataSourceId { get; init; } = null!;
}

public class GetTermSuggestionsCountQueryAuthorizer : PermissionAuthorizer<GetTermSuggestionsCountQuery>
{
    public GetTermSuggestionsCountQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.CustomDomains);
    }
}

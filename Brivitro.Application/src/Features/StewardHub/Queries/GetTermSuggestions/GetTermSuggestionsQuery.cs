/*
 * Defines the term suggestion query and its authorizer. The query has Sieve options and an
 * optional set of data source ids. The authorizer requires the CustomDomains license
 * functionality.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;
using Sieve.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetTermSuggestions;

public sealed class GetTermSuggestionsQuery : SieveModel, IQueryRequest<CollectionResponse<TermSuggestionDTO>>
{
    /// <summary>
    /// The null! initializer only silences nullability warnings; the value is null when the caller
    /// omits it, and the validator skips that case.
    /// </summary>
    public ICollection<int> DataSourceId { get; init; } = null!;
}

public class GetTermSuggestionsQueryAuthorizer : PermissionAuthorizer<GetTermSuggestionsQuery>
{
    public GetTermSuggestionsQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.CustomDomains);
    }
}

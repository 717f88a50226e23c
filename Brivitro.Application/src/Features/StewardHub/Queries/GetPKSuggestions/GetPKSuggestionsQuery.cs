/*
 * Defines the primary-key suggestion query and its authorizer. The query carries Sieve filter,
 * sort and paging options and returns a collection response. The authorizer requires the
 * CustomDomains license functionality.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;
using Sieve.Models;

namespace Brivitro.Application.Features.StewardHub.Queries.GetPKSuggestions;

public sealed class GetPKSuggestionsQuery : SieveModel, IQueryRequest<CollectionResponse<PKSuggestionDTO>>
{
}

public class GetPKSuggestionsQueryAuthorizer : PermissionAuthorizer<GetPKSuggestionsQuery>
{
    public GetPKSuggestionsQueryAuthorizer()
    {
        Require().License(FunctionalityEnum.Functionality.CustomDomains);
    }
}

/*
 * Returns the rule library names from the rules repository as a collection response, behind a
 * DataQuality license check. Filtering, sorting and paging come from the SieveModel base of the
 * query and go to GetLibrariesAsync with the request. The handler adds no logic beyond wrapping
 * the list.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;
using Brivitro.Public.Models.Public.v1.Common;
using MediatR;
using Sieve.Models;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleLibraries;

/// <summary>
/// Has no fields of its own; the Sieve properties inherited from SieveModel are the only inputs.
/// </summary>
public sealed class GetDataQualityRuleLibrariesQuery : SieveModel, IQueryRequest<CollectionResponse<string>>;

public class GetDataQualityRuleLibrariesQueryAuthorizer : PermissionAuthorizer<GetDataQualityRuleLibrariesQuery>
{
    public GetDataQualityRuleLibrariesQueryAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataQuality);
    }
}

internal sealed class GetDataQualityRuleLibrariesQueryHandler : IQueryRequestHandler<GetDataQualityRuleLibrariesQuery, CollectionResponse<string>>
{
    private readonly IDataQualityRulesRepository dataQualityRulesRepository;

    public GetDataQualityRuleLibrariesQueryHandler(IDataQualityRulesRepository dataQualityRulesRepository)
    {
        this.dataQualityRulesRepository = dataQualityRulesRepository;
    }

    public async Task<Persistence.Common.Models.Result<CollectionResponse<string>>> Handle(GetDataQualityRuleLibrariesQuery request, CancellationToken cancellationToken)
    {
        // The CollectionResponse is returned directly and converted implicitly to the Result type,
        // rather than through an explicit Result.Success call. An empty repository list still
        // yields a result holding an empty collection.
        return new CollectionResponse<string>(await dataQualityRulesRepository.GetLibrariesAsync(request, cancellationToken));
    }
}

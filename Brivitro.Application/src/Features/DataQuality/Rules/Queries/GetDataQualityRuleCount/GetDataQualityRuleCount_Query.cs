/*
 * Counts the data quality rules that match the request's Sieve filters, once the authorizer has
 * confirmed the DataQuality license. The handler hands the whole request to the rules repository,
 * reached through the injected unit of work, and returns its count as the query result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.MediatorAuthorizer;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Sieve.Models;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleCount;

/// <summary>
/// Sieve filters select which rules are counted.
/// </summary>
public sealed class GetDataQualityRuleCountQuery : SieveModel, IQueryRequest<int>;

/// <summary>
/// Counting needs only the license; no object-level role is checked.
/// </summary>
public class GetDataQualityRuleCountQueryAuthorizer : PermissionAuthorizer<GetDataQualityRuleCountQuery>
{
    public GetDataQualityRuleCountQueryAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataQuality);
    }
}

internal sealed class GetDataQualityRulesQueryHandler : IQueryRequestHandler<GetDataQualityRuleCountQuery, int>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDataQualityRulesQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<int>> Handle(GetDataQualityRuleCountQuery request, CancellationToken cancellationToken)
    {
        // The query object is itself the SieveModel, so its filters reach the repository exactly
        // as the caller sent them.
        return await unitOfWork.DataQualityRulesRepository.GetRuleCountAsync(request, cancellationToken);
    }
}

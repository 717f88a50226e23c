/*
 * Answers the single-rule query by passing its rule id and cancellation token to the data quality
 * rules repository and returning the repository's Result.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Rules.Models;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRule;

internal sealed class
    GetDataQualityRuleQueryHandler : IQueryRequestHandler<GetDataQualityRuleQuery, DataQualityDetailedRule>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetDataQualityRuleQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<DataQualityDetailedRule>> Handle(
        GetDataQualityRuleQuery request,
        CancellationToken cancellationToken)
    {
        // The repository's Result, success or failure, goes back to the caller unchanged, with no
        // further wrapping or mapping here.
        return await _unitOfWork.DataQualityRulesRepository.GetRuleAsync(request.RuleId, cancellationToken);
    }
}

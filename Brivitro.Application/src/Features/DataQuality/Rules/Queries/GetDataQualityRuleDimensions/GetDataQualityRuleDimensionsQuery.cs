/*
 * Returns the distinct rule dimension values held by the rules repository as a collection
 * response. The query derives from SieveModel, so its filtering, sorting and paging fields reach
 * GetDimensionsAsync through the request object itself. The handler only wraps the repository's
 * list in a successful Result.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Rules.Interfaces;
using Brivitro.Public.Models.Public.v1.Common;
using MediatR;
using Sieve.Models;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRuleDimensions;

/// <summary>
/// The query declares no fields of its own; everything it passes comes from SieveModel.
/// </summary>
public class GetDataQualityRuleDimensionsQuery : SieveModel, IQueryRequest<CollectionResponse<string>>;

internal sealed class GetDataQualityRuleDimensionsQueryHandler : IRequestHandler<GetDataQualityRuleDimensionsQuery, Result<CollectionResponse<string>>>
{
    private readonly IDataQualityRulesRepository dataQualityRulesRepository;

    public GetDataQualityRuleDimensionsQueryHandler(IDataQualityRulesRepository dataQualityRulesRepository)
    {
        this.dataQualityRulesRepository = dataQualityRulesRepository;
    }

    public async Task<Result<CollectionResponse<string>>> Handle(GetDataQualityRuleDimensionsQuery request, CancellationToken cancellationToken)
    {
        // The list is passed to CollectionResponse unchanged, so an empty repository result gives
        // an empty collection, not a failure.
        return Result.Success(new CollectionResponse<string>(await dataQualityRulesRepository.GetDimensionsAsync(request, cancellationToken)));
    }
}

/*
 * Answers the rule-list query by handing the whole request, with its Sieve filter, sort and paging
 * settings, to the rules repository. It maps the returned rules to DataQualityDefinition models
 * with AutoMapper and wraps them in a CollectionResponse inside a success Result.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality._Common.Models;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Common;

namespace Brivitro.Application.Features.DataQuality.Rules.Queries.GetDataQualityRules;

internal sealed class GetDataQualityRulesQueryHandler : IQueryRequestHandler<GetDataQualityRulesQuery, CollectionResponse<DataQualityDefinition>>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;

    public GetDataQualityRulesQueryHandler(
        IUnitOfWork unitOfWork,
        IMapper mapper
        )
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
    }

    public async Task<Persistence.Common.Models.Result<CollectionResponse<DataQualityDefinition>>> Handle(
        GetDataQualityRulesQuery request,
        CancellationToken cancellationToken)
    {
        var result = await _unitOfWork.DataQualityRulesRepository.GetRulesAsync(request, cancellationToken);

        // There is no failure branch, so whatever the repository returns is reported as success,
        // and an empty result becomes an empty collection.
        return Persistence.Common.Models.Result<CollectionResponse<DataQualityDefinition>>.Success(
            new CollectionResponse<DataQualityDefinition>(_mapper.Map<IEnumerable<DataQualityDefinition>>(result))
        );
    }
}

/*
 * Fetches term suggestions restricted to the requested data source ids and shaped by the Sieve
 * options. It maps the results to DTOs with AutoMapper and wraps them in a collection response.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;
using System.Threading;
 
namespace Brivitro.Application.Features.StewardHub.Queries.GetTermSuggestions;

internal sealed class GetTermSuggestionsQueryHandler : IQueryRequestHandler<GetTermSuggestionsQuery, CollectionResponse<TermSuggestionDTO>>
{
    private IUnitOfWork unitOfWork;
    private IMapper mapper;

    public GetTermSuggestionsQueryHandler(
        IUnitOfWork unitOfWork,
        IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
    }

    public async Task<Result<CollectionResponse<TermSuggestionDTO>>> Handle(
        GetTermSuggestionsQuery request,
        CancellationToken cancellationToken
    )
    {
        // The id collection is passed alongside the request that already holds it; it may be null,
        // since validation lets null through.
        var data = await unitOfWork.TermSuggestionsRepository.GetTermSuggestions(request.DataSourceId, request, cancellationToken);

        // Mapping to IList builds a concrete list before the response wraps it.
        return new CollectionResponse<TermSuggestionDTO>(mapper.Map<IList<TermSuggestionDTO>>(data));
    }
}

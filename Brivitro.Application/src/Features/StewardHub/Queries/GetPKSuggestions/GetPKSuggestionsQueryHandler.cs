/*
 * Answers the primary-key suggestion query in three steps. It fetches suggestions from the
 * composite repository using the request's Sieve options, then loads the data source list. It then
 * builds one DTO per suggestion, attaching the data source that matches the suggestion's
 * DataSourceId.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.StewardHub.Builders;
using Brivitro.Application.Features.StewardHub.Extensions;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Public.Models.Public.v1.Common;
 
namespace Brivitro.Application.Features.StewardHub.Queries.GetPKSuggestions;

internal sealed class GetPKSuggestionsQueryHandler : IQueryRequestHandler<GetPKSuggestionsQuery, CollectionResponse<PKSuggestionDTO>>
{
    private IUnitOfWork unitOfWork;

    public GetPKSuggestionsQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<PKSuggestionDTO>>> Handle(
        GetPKSuggestionsQuery request,
        CancellationToken cancellationToken
    )
    {
        var assets = await unitOfWork.StewardHubCompositeRepository.GetPKSuggestions(request, cancellationToken);
        // Loaded once per request, so every suggestion resolves its DataSourceId against the same
        // in-memory list instead of querying per item.
        var dataSources = await GetDataSources(cancellationToken);

        return new CollectionResponse<PKSuggestionDTO>(assets.Select(asset => new StewardHubPKSuggestionDTOBuilder()
            .SetSuggestion(asset)
            .SetDataSource(asset.DataSourceId, dataSources)
            .Build()));
    }

    private async Task<IList<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        // The null-forgiving operator only quiets the compiler's nullability check and adds no
        // runtime test.
        return (await unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceDTO>(cancellationToken))!;
    }
}

/*
 * Builds the recently viewed assets list by reading recent activity from the repository and then
 * gathering the data sources, domains and parent assets that go with it. Data sources come from a
 * mediator query with no parameters, domains from a second mediator query filtered by ids, and
 * parents from the composite objects repository without permission checks.
 * PortalActivityResponseDirector joins these four lists into portal activity models, which
 * AutoMapper turns into the response items. The activity list must be read first, because the
 * domain and parent lookups are both derived from it.
 */
using AutoMapper;
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Domains.Queries.GetSimpleDomains;
using Brivitro.Application.Features.PortalActivity.Builders;
using Brivitro.Application.Features.PortalActivity.Models;
using Brivitro.Application.UseCases.GetDataSourceAndGlossary;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.PortalActivity.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using MediatR;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Application.Features.PortalActivity.Queries.GetRecentlyViewed;

internal sealed class GetRecentlyViewedAssetsQueryHandler :
    IQueryRequestHandler<GetRecentlyViewedAssetsQuery, CollectionResponse<GetRecentlyViewedAssetResponse>>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMediator mediator;
    private readonly IMapper mapper;

    public GetRecentlyViewedAssetsQueryHandler(IUnitOfWork unitOfWork, IMediator mediator, IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
        this.mapper = mapper;
    }

    public async Task<Result<CollectionResponse<GetRecentlyViewedAssetResponse>>> Handle(
        GetRecentlyViewedAssetsQuery request,
        CancellationToken cancellationToken)
    {
        var assets = await this.unitOfWork.PortalActivityRepository
            .GetRecentActivity(request, cancellationToken);

        // The data source and glossary query takes no parameters, so this list does not depend on
        // which assets were returned.
        var dataSources = await this.GetDataSources(cancellationToken);

        var simpleDomains = await this.GetDomains(assets, cancellationToken);

        var parents = await GetParents(assets, cancellationToken);

        // Each call gets a fresh builder; the director combines assets with their parents, data
        // sources and domains into PortalActivityResponse models.
        var combinedModel = new PortalActivityResponseDirector(new DetailedAssetResponseBuilder())
            .Construct(new PortalActivityResponseDirector.PortalActivityConstructionParams()
            {
                Assets = assets,
                Parents = parents,
                DataSources = dataSources,
                SimpleDomains = simpleDomains,
            });

        // AutoMapper converts the combined models into response items, which the collection
        // response then wraps.
        return new CollectionResponse<GetRecentlyViewedAssetResponse>(
            this.mapper.Map<IReadOnlyList<PortalActivityResponse>, List<GetRecentlyViewedAssetResponse>>(combinedModel));
    }

    private async Task<IReadOnlyList<SimpleDataSourceDTO>> GetDataSources(
        CancellationToken cancellationToken = default) =>
        (await this.mediator.Send(new GetDataSourcesAndGlossariesQuery{}, cancellationToken)).Value.Items.ToList();
    
    private async Task<IReadOnlyList<SimpleDomainResponse>> GetDomains(
        IReadOnlyList<BaseAssetModel> assets,
        CancellationToken cancellationToken)
    {
        // Only assets whose Type equals the string for ObjectType.Table contribute, and their
        // DataSourceId values serve as the domain ids; duplicates are kept.
        var domainIds = assets
            .Where(a => a.Type == SharedObjectTypeEnum.TypeToString(ObjectType.Table))
            .Select(asset => asset.DataSourceId)
            .ToList();
        // With no table assets, an empty list is returned and no domain query is sent, so a bare
        // "id==" filter is never built.
        if (!domainIds.Any())
        {
            return Array.Empty<SimpleDomainResponse>();
        }

        // Sieve treats | as "or" between values, so ids 3 and 7 give the filter "id==3|7".
        var query = new DomainQueryParameters()
        {
            Filters = "id==" + string.Join('|', domainIds)
        };

        return (await this.mediator.Send(new GetSimpleDomainsQuery(query), cancellationToken)).Value.Items.ToList();
    }

    private async Task<IReadOnlyList<BaseAssetModel>> GetParents(
        IReadOnlyList<BaseAssetModel> assets,
        CancellationToken cancellationToken)
    {
        // Each parent id is paired with its parent type for the composite lookup; assets without a
        // parent are skipped, and repeated parents are not removed.
        var parentIdsWithObjectTypes = assets
            .Where(asset => asset.ParentId.HasValue)
            .Select(asset => new ObjectIdWithType(asset.ParentId.Value, asset.ParentType));

        return await unitOfWork.ObjectsCompositeRepository.GetObjectsWithoutPermissions<BaseAssetModel>(
            parentIdsWithObjectTypes, cancellationToken);
    }
}

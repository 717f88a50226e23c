/*
 * Lists bookmarked assets together with their data sources, domains and parent objects. The
 * handler first loads the assets from the bookmark repository. It then fetches data sources and
 * glossaries through the mediator, the domains referenced by domain-type assets, and the parents
 * of assets that have one. All four sets feed a director and builder that assemble detailed
 * responses, which AutoMapper maps to the returned collection. Each lookup is awaited before the
 * next starts.
 */
using AutoMapper;
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Directors;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.Domains.Queries.GetDomain;
using Brivitro.Application.Features.Domains.Queries.GetSimpleDomains;
using Brivitro.Application.Features.Objects.Common.Queries.ListObjects;
using Brivitro.Application.UseCases.GetDataSourceAndGlossary;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using MediatR;
using MediatR.Pipeline;

namespace Brivitro.Application.Features.Bookmarks.Queries.GetBookmarkAssets;

internal sealed class GetBookmarkAssetsQueryHandler:IQueryRequestHandler<GetBookmarkAssetsQuery, CollectionResponse<GetBookmarkAssetResponse>>
{
    private IUnitOfWork _unitOfWork;
    private IMediator _mediator;
    private IMapper _mapper;

    public GetBookmarkAssetsQueryHandler(IUnitOfWork unitOfWork, IMediator mediator, IMapper mapper)
    {
        _unitOfWork = unitOfWork;
        _mediator = mediator;
        _mapper = mapper;
    }
    
    public async Task<Result<CollectionResponse<GetBookmarkAssetResponse>>> Handle(GetBookmarkAssetsQuery request,
        CancellationToken cancellationToken)
    {
        // Assets are loaded first because the domain and parent lookups are derived from them.
        var assets = await _unitOfWork.BookmarksRepository.GetBookmarkAssets(request, cancellationToken);
        var dataSources = await GetDataSources(cancellationToken);
        var simpleDomains = await GetDomains(assets, cancellationToken);
        var parents = await GetParents(assets, cancellationToken);
        
        // A fresh director and builder are created on each call, so no assembly state carries over
        // between requests.
        var director = new DetailedAssetResponseDirector(new DetailedAssetResponseBuilder());

        var detailedAssets = director.Construct(new AssetConstructionParams
        {
            Assets = assets,
            Parents = parents,
            DataSources = dataSources,
            SimpleDomains = simpleDomains
        });
        
        return new CollectionResponse<GetBookmarkAssetResponse>(_mapper.Map<List<GetBookmarkAssetResponse>>(detailedAssets));
    }
    
    private async Task<IReadOnlyList<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        // The query has no parameters, so every data source and glossary is fetched, not only
        // those the assets reference.
        var dataSourceQuery = new GetDataSourcesAndGlossariesQuery();
        return (await _mediator.Send(dataSourceQuery, cancellationToken)).Value.Items.ToList();
    }

    private async Task<IReadOnlyList<SimpleDomainResponse>> GetDomains(IReadOnlyList<BaseAssetModel> assets, CancellationToken cancellationToken)
    {
        // For domain-type assets, the DataSourceId value is what gets collected as the domain id.
        var domainIds = assets
            .Where(a => a.Type == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain))
            .Select(asset => asset.DataSourceId).ToList();

        // With no domain assets the mediator call is skipped entirely, which avoids sending a
        // filter of "id==" with no values.
        if (!domainIds.Any())
        {
            return Array.Empty<SimpleDomainResponse>();
        }

        var domainQuery = new GetSimpleDomainsQuery(new DomainQueryParameters
        {
            Filters = $"id=={string.Join('|', domainIds)}"
        });
        
        return (await _mediator.Send(domainQuery, cancellationToken)).Value.Items.ToList();
    }

    private async Task<IReadOnlyList<BaseAssetModel>> GetParents(IReadOnlyList<BaseAssetModel> assets,
        CancellationToken cancellationToken)
    {
        // Only assets with a ParentId contribute links; two assets sharing a parent produce the
        // same link twice.
        var parentLinks = assets.Where(asset => asset.ParentId.HasValue)
            .Select(asset => new ObjectIdWithType(asset.ParentId!.Value, asset.ParentType));

        return await _unitOfWork.ObjectsCompositeRepository.GetObjectsWithoutPermissions<BaseAssetModel>(parentLinks, cancellationToken);
    }
}

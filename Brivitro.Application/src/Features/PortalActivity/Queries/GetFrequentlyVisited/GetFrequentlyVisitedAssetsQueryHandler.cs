/*
 * Answers the frequently viewed assets query by loading matching assets from the portal activity
 * repository and then enriching them. Data sources come from one mediator query, domains from
 * another keyed on the column assets, and parent objects from the composite repository keyed on
 * the assets' parent links. The director assembles these four lists into detailed asset responses,
 * and AutoMapper converts them using this feature's profile.
 */
using AutoMapper;
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Directors;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.Domains.Queries.GetSimpleDomains;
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

namespace Brivitro.Application.Features.PortalActivity.Queries.GetFrequentlyVisited;

internal sealed class GetFrequentlyVisitedAssetsQueryHandler : IQueryRequestHandler<GetFrequentlyViewedAssetsQuery, CollectionResponse<GetFrequentlyViewedAssetResponse>>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMediator mediator;
    private readonly IMapper mapper;
    
    public GetFrequentlyVisitedAssetsQueryHandler(IUnitOfWork unitOfWork, IMediator mediator, IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
        this.mapper = mapper;
    }
    
    public async Task<Result<CollectionResponse<GetFrequentlyViewedAssetResponse>>> Handle(GetFrequentlyViewedAssetsQuery request, CancellationToken cancellationToken)
    {
        // Assets must load first because the domains and parents are derived from them; the
        // request's Sieve fields pass through unchanged.
        var assets = await unitOfWork.PortalActivityRepository.GetFrequentlyVisited(request, cancellationToken);

        var dataSources = await this.GetDataSources(cancellationToken);
        var simpleDomains = await this.GetDomains(assets, cancellationToken);
        
        var parents = await GetParents(assets, cancellationToken);

        var frequentlyVisited = new DetailedAssetResponseDirector(new DetailedAssetResponseBuilder())
            .Construct(new AssetConstructionParams
            {
                Assets = assets,
                Parents = parents,
                DataSources = dataSources,
                SimpleDomains = simpleDomains
            });
        
        // AutoMapper throws at run time without the DetailedAssetResponse map registered in
        // PortalActivityInternalProfile.
        return new CollectionResponse<GetFrequentlyViewedAssetResponse>(mapper.Map<IReadOnlyList<DetailedAssetResponse>, List<GetFrequentlyViewedAssetResponse>>(frequentlyVisited));
    }
    
    private async Task<IReadOnlyList<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        // Loads every data source unfiltered, whichever assets were returned, and unwraps
        // Value.Items into a list.
        return (await mediator.Send(new GetDataSourcesAndGlossariesQuery(), cancellationToken)).Value.Items.ToList();
    }
    
    private async Task<IReadOnlyList<SimpleDomainResponse>> GetDomains(
        IReadOnlyList<BaseAssetModel> assets, CancellationToken cancellationToken)
    {
        // Only assets whose Type equals the string form of Column contribute their DataSourceId,
        // and duplicates are kept: two columns with 7 and one with 12 give [7, 7, 12].
        var filterParameters = assets.Where(a => a.Type == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)).Select(asset => asset.DataSourceId).ToList();
        // With no column assets the domains query is skipped, so a bare "id==" filter is never
        // sent.
        if (!filterParameters.Any())
        {
            return Array.Empty<SimpleDomainResponse>();
        }

        // In Sieve filters '|' separates alternatives, so [7, 7, 12] becomes "id==7|7|12",
        // matching 7 or 12.
        var parameters = new DomainQueryParameters
        {
            Filters = "id==" + string.Join('|', filterParameters)
        };
        
        return (await mediator.Send(new GetSimpleDomainsQuery(parameters), cancellationToken)).Value.Items.ToList();
    }
     
    private async Task<IReadOnlyList<BaseAssetModel>> GetParents(IReadOnlyList<BaseAssetModel> assets, CancellationToken cancellationToken)
    {
        // Assets without a ParentId get no lookup key; the others pair the parent id with
        // ParentType, passed on without ToList.
        var parentLinks = assets.Where(asset => asset.ParentId.HasValue).Select(asset => new ObjectIdWithType(asset.ParentId!.Value, asset.ParentType));

        return await unitOfWork.ObjectsCompositeRepository.GetObjectsWithoutPermissions<BaseAssetModel>(parentLinks, cancellationToken);
    }
}

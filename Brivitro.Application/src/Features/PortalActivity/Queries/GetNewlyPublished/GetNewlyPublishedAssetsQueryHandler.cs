/*
 * Answers the newly published assets query by loading assets from the workflow history statuses
 * repository, then data sources, column domains and parent objects for them. The portal activity
 * director combines the four lists into PortalActivityResponse items, which AutoMapper turns into
 * public responses. The helper methods match those of the frequently visited handler line for
 * line, so a change to the domain filter or the parent lookup likely applies to both.
 */
using AutoMapper;
using Brivitro.Application.Common.Builders;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.Domains.Queries.GetSimpleDomains;
using Brivitro.Application.Features.PortalActivity.Builders;
using Brivitro.Application.Features.PortalActivity.Models;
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

namespace Brivitro.Application.Features.PortalActivity.Queries.GetNewlyPublished;

internal sealed class GetNewlyPublishedAssetsQueryHandler : IQueryRequestHandler<GetNewlyPublishedAssetsQuery, CollectionResponse<GetNewlyPublishedAssetResponse>>
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMediator mediator;
    private readonly IMapper mapper;
    
    public GetNewlyPublishedAssetsQueryHandler(IUnitOfWork unitOfWork, IMediator mediator, IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mediator = mediator;
        this.mapper = mapper;
    }
    
    public async Task<Result<CollectionResponse<GetNewlyPublishedAssetResponse>>> Handle(GetNewlyPublishedAssetsQuery request, CancellationToken cancellationToken)
    {
        // Assets must load first since domains and parents are derived from them; the request's
        // Sieve fields pass through unchanged.
        var assets = await unitOfWork.WorkflowHistoryStatusesRepository.GetNewlyPublishedAssets(request, cancellationToken);

        var dataSources = await this.GetDataSources(cancellationToken);
        var simpleDomains = await this.GetDomains(assets, cancellationToken);
        
        var parents = await this.GetParents(assets, cancellationToken);

        // Unlike the frequently visited handler, this uses PortalActivityResponseDirector with its
        // nested params type, so the result keeps CreationDate; the builder type is the same.
        var portalActivitiesResponse = new PortalActivityResponseDirector(new DetailedAssetResponseBuilder())
            .Construct(new PortalActivityResponseDirector.PortalActivityConstructionParams()
            {
                Assets = assets,
                Parents = parents,
                DataSources = dataSources,
                SimpleDomains = simpleDomains
            });
        // Relies on the PortalActivityResponse map in PortalActivityInternalProfile, where
        // identical property names let AutoMapper copy every field without extra configuration.
        return new CollectionResponse<GetNewlyPublishedAssetResponse>(mapper.Map<IReadOnlyList<PortalActivityResponse>, List<GetNewlyPublishedAssetResponse>>(portalActivitiesResponse));
    }
    
    private async Task<IReadOnlyList<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken = default)
    {
        // Loads all data sources unfiltered and unwraps Value.Items into a list.
        return (await mediator.Send(new GetDataSourcesAndGlossariesQuery(), cancellationToken)).Value.Items.ToList();
    }
    
    private async Task<IReadOnlyList<SimpleDomainResponse>> GetDomains(
        IReadOnlyList<BaseAssetModel> assets, CancellationToken cancellationToken)
    {
        // Collects DataSourceId from column-typed assets only, keeping duplicates; columns with 3
        // and 5 yield [3, 5].
        var filterParameters = assets.Where(a => a.Type == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column)).Select(asset => asset.DataSourceId).ToList();
        // No column assets means no domains query at all.
        if (!filterParameters.Any())
        {
            return Array.Empty<SimpleDomainResponse>();
        }

        // '|' separates alternatives in the Sieve filter, so [3, 5] becomes "id==3|5".
        var parameters = new DomainQueryParameters
        {
            Filters = "id==" + string.Join('|', filterParameters)
        };
        
        return (await mediator.Send(new GetSimpleDomainsQuery(parameters), cancellationToken)).Value.Items.ToList();
    }
     
    private async Task<IReadOnlyList<BaseAssetModel>> GetParents(IReadOnlyList<BaseAssetModel> assets, CancellationToken cancellationToken)
    {
        // Only assets with a ParentId produce a lookup key built from that id and ParentType; the
        // rest get no parent fetched.
        var parentLinks = assets.Where(asset => asset.ParentId.HasValue).Select(asset => new ObjectIdWithType(asset.ParentId!.Value, asset.ParentType));

        return await unitOfWork.ObjectsCompositeRepository.GetObjectsWithoutPermissions<BaseAssetModel>(parentLinks, cancellationToken);
    }
}

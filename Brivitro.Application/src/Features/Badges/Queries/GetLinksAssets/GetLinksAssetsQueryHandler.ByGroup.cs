/*
 * Answers a query for the assets in a group, using the request's parameters, and enriches each
 * asset with its parent, data source or domain, and badge definitions. Handle loads the assets
 * from the badge repository and returns an empty response early when none match. Otherwise it
 * awaits three lookups in turn: data sources and glossaries via the mediator, domains for
 * domain-type assets via the mediator, and parent objects from the composite repository. Badge
 * definitions for all assets come from one batched call, and a fresh builder per asset combines
 * these pieces into each DTO.
 */
using MediatR;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Badges.Requests;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.Application.UseCases.GetDataSourceAndGlossary;
using Brivitro.Application.Features.Domains.Queries.GetSimpleDomains;
using Brivitro.Application.Features.Badges.Builders;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksAssets;

internal sealed class GetLinksAssetsQueryHandler
    : IQueryRequestHandler<GetLinksAssetsQuery, CollectionResponse<BadgeLinkAssetDTO>>
{
    private IUnitOfWork _unitOfWork;
    private IMediator _mediator;
    private IBadgeLinksQueryService _badgeLinksQueryService;

    public GetLinksAssetsQueryHandler(
        IUnitOfWork unitOfWork,
        IMediator mediator,
        IBadgeLinksQueryService badgeLinksQueryService)
    {
        this._unitOfWork = unitOfWork;
        this._mediator = mediator;
        this._badgeLinksQueryService = badgeLinksQueryService;
    }

    public async Task<Result<CollectionResponse<BadgeLinkAssetDTO>>> Handle(GetLinksAssetsQuery request,
        CancellationToken cancellationToken)
    {
        // The group string is parsed to an enum here; the assets validator rejects empty groups
        // and groups that parse to None.
        List<BaseAssetModelWithDescription> assets =
            await this._unitOfWork.BadgesRepository.GetBadgesAssets(request,
                SharedObjectTypeGroupEnum.StringToType(request.Group), cancellationToken);

        // Returning early skips all lookups and the badge query, since there is nothing to enrich.
        if (assets.Count == 0)
        {
            return new CollectionResponse<BadgeLinkAssetDTO>(Array.Empty<BadgeLinkAssetDTO>());
        }

        List<SimpleDataSourceDTO> dataSources = await this.GetDataSources(cancellationToken);
        List<SimpleDomainResponse> domains = await this.GetDomains(assets, cancellationToken);
        IReadOnlyList<BaseAssetModel> parents = await this.GetParents(assets, cancellationToken);

        // One batched call for all asset id and type pairs; GetValueOrEmptyList then hands each
        // asset its own list, empty when it has no badges.
        BadgesDictionary<BadgeForObjectDto> badges =
            await _badgeLinksQueryService.GetBadgeDefinitionsAll(
                assets.Select(asset => new ObjectIdWithType(asset.Id, asset.Type)), cancellationToken);

        // A parent must match on both id and type, so an object of another type with the same id
        // is not picked; FirstOrDefault yields null when GetParents returned no such object.
        return new CollectionResponse<BadgeLinkAssetDTO>(assets.Select(asset =>
            new BadgeLinkAssetDTOBuilder()
                .SetAsset(asset)
                .SetParent(parents.FirstOrDefault(parent =>
                    parent.Id == asset.ParentId && parent.Type == asset.ParentType)
                )
                .SetDataSource(asset, dataSources, domains)
                .SetBadgeDefinitions(badges.GetValueOrEmptyList(asset.Id, asset.Type))
                .Build())
        );
    }

    /// <summary>
    /// Unwraps the mediator result and copies its items into a list that SetDataSource searches per
    /// asset.
    /// </summary>
    private async Task<List<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken)
    {
        return (await _mediator.Send(new GetDataSourcesAndGlossariesQuery(), cancellationToken))
            .Value.Items.ToList();
    }

    private async Task<List<SimpleDomainResponse>> GetDomains(
        IReadOnlyList<BaseAssetModel> assets,
        CancellationToken cancellationToken)
    {
        // For domain-type assets the DataSourceId field supplies the id used in the domain filter;
        // the null-conditional leaves domainIds null when assets is null.
        List<int?> domainIds = assets?.Where(a => a.Type == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain))
            .Select(asset => asset.DataSourceId)
            .ToList();

        // When no asset is a domain, no domain query is sent and an empty list is returned.
        if (domainIds.IsListNullOrEmpty())
        {
            return new List<SimpleDomainResponse>();
        }

        // Ids are joined with a pipe into one filter, e.g. ids 3 and 7 give "id==3|7".
        DomainQueryParameters getDomainQueryParameters = new()
        {
            Filters = "id==" + string.Join('|', domainIds)
        };

        return (await _mediator.Send(new GetSimpleDomainsQuery(getDomainQueryParameters), cancellationToken))
            .Value.Items.ToList();
    }

    private async Task<IReadOnlyList<BaseAssetModel>> GetParents(
        IReadOnlyList<BaseAssetModelWithDescription> assets,
        CancellationToken cancellationToken)
    {
        // Only assets with a ParentId are looked up, paired with their ParentType so the
        // repository can resolve each by type.
        IEnumerable<ObjectIdWithType> parentsToFind = assets
            .Where(asset => asset.ParentId.HasValue)
            .Select(asset => new ObjectIdWithType(asset.ParentId!.Value, asset.ParentType!));

        // The generic argument asks for BaseAssetModel results, which is the type Handle matches
        // parents against.
        return await this._unitOfWork.ObjectsCompositeRepository
            .GetObjectsWithoutPermissions<BaseAssetModel>(parentsToFind, cancellationToken);
    }
}

/*
 * Builds the badge link log. The repository returns log rows for the request's Sieve settings, and
 * then the handler gathers its lookups one after another: all data sources and glossaries, domains
 * for domain-typed rows, parents for rows that have one, and all badge definitions. Each row plus
 * these lookups goes to BadgeLinkLogEntryDTOBuilder.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Interfaces.Security;
using Brivitro.Application.Features.Badges.Builders;
using Brivitro.Application.Features.Domains.Queries.GetSimpleDomains;
using Brivitro.Application.UseCases.GetDataSourceAndGlossary;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using FluentValidation;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksLog;

internal sealed class GetLinksLogQueryHandler : IQueryRequestHandler<GetLinksLogQuery, CollectionResponse<BadgeLinkLogEntryDTO>>
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public GetLinksLogQueryHandler(IUnitOfWork unitOfWork, IMediator mediator)
    {
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    public async Task<Result<CollectionResponse<BadgeLinkLogEntryDTO>>> Handle(GetLinksLogQuery request, CancellationToken cancellationToken)
    {
        // The whole request goes to the repository, so its Sieve filter, sort and paging settings
        // are all available there.
        List<AssetWithBadgeModel> logAssets = await _unitOfWork.BadgesRepository.GetBadgesLog(request, cancellationToken);
        // An empty log returns at once and skips the two mediator queries and two repository
        // lookups below.
        if (logAssets.Count == 0)
        {
            return new CollectionResponse<BadgeLinkLogEntryDTO>(Array.Empty<BadgeLinkLogEntryDTO>());
        }

        List<SimpleDataSourceDTO> dataSources = await GetDataSources(cancellationToken);
        List<SimpleDomainResponse> domains = await GetDomains(logAssets, cancellationToken);
        IReadOnlyList<BaseAssetModel> parents = await GetParents(logAssets, cancellationToken);
        IList<Brivitro.Repository.EntityFrameworkModel.Models.Badges> badges = await _unitOfWork.BadgesRepository.GetBadgeDefinitions(cancellationToken);
        // Definitions are keyed by BadgeId so each row finds its badge directly; ToDictionary
        // throws ArgumentException if two definitions share a BadgeId.
        Dictionary<int, Brivitro.Repository.EntityFrameworkModel.Models.Badges> badgeDictionary = badges.ToDictionary(key => key.BadgeId);

        // Parents are matched on both Id and Type, because an Id alone does not pick the object.
        // FirstOrDefault yields null for rows with no parent, and each row scans the parent list
        // again.
        return new CollectionResponse<BadgeLinkLogEntryDTO>(logAssets.Select(asset => new BadgeLinkLogEntryDTOBuilder()
            .SetAsset(asset)
            .SetParent(parents.FirstOrDefault(parent => parent.Id == asset.ParentId && parent.Type == asset.ParentType))
            .SetDataSource(asset, dataSources, domains)
            .SetBadge(asset.BadgeId, badgeDictionary)
            .SetBadgeLink(asset)
            .Build()));
    }

    private async Task<List<SimpleDataSourceDTO>> GetDataSources(CancellationToken cancellationToken)
    {
        var dataSources = await _mediator.Send(new GetDataSourcesAndGlossariesQuery(), cancellationToken);
        return dataSources.Value.Items.ToList();
    }

    private async Task<List<SimpleDomainResponse>> GetDomains(IReadOnlyList<BaseAssetModel> assets, CancellationToken cancellationToken)
    {
        // Rows whose Type equals the Domain type string carry the domain id in DataSourceId; for
        // example, rows (Domain, 5), (Table, 7), (Domain, 9) give [5, 9].
        List<int?>? domainIds = assets?.Where(asset => asset.Type == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain))?.Select(asset => asset.DataSourceId).ToList();

        // When there are no domain rows, the mediator is not called and an empty list is returned.
        if (domainIds.IsListNullOrEmpty())
        {
            return new List<SimpleDomainResponse>();
        }
        
        // In a Sieve filter, | separates alternative values, so [5, 9] becomes id==5|9 and matches
        // either id.
        DomainQueryParameters queryModel = new DomainQueryParameters()
        {
            Filters = $"id=={string.Join('|', domainIds!)}",
        };
        var domains = await _mediator.Send(new GetSimpleDomainsQuery(queryModel), cancellationToken);

        return domains.Value.Items.ToList();
    }

    /// <summary>
    /// Rows without a ParentId are skipped. The rest become id-and-type pairs, which reach the
    /// repository in one call as a lazy sequence.
    /// </summary>
    private async Task<IReadOnlyList<BaseAssetModel>> GetParents(IReadOnlyList<AssetWithBadgeModel> assets, CancellationToken cancellationToken)
    {
        var objectIds = assets
            .Where(asset => asset.ParentId.HasValue)
            .Select(asset => new ObjectIdWithType(asset.ParentId!.Value, asset.ParentType));

        return await _unitOfWork.ObjectsCompositeRepository.GetObjectsWithoutPermissions<BaseAssetModel>(objectIds, cancellationToken);
    }
}

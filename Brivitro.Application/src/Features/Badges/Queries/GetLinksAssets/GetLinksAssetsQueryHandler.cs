/*
 * Answers the badge-link assets query by passing the request's Sieve filter string to the badges
 * repository. Each returned row is then copied field by field into a BadgeLinkAssetDTO, and the
 * whole sequence is wrapped in a CollectionResponse.
 */
using AutoMapper;
using Brivitro.Application.Common.Interfaces;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Interfaces.Security;
using Brivitro.Application.UseCases.GetDataSourceAndGlossary;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using MediatR;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.Badges.Queries.GetLinksAssets;

/// <summary>
/// Handles a query to retrieve a badges paginated collection - assets only.
/// </summary>
public class GetLinksAssetsQueryHandler : IQueryRequestHandler<GetLinksAssetsQuery, Public.Models.Public.v1.Common.CollectionResponse<BadgeLinkAssetDTO>>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetLinksAssetsQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<Public.Models.Public.v1.Common.CollectionResponse<BadgeLinkAssetDTO>>> Handle(GetLinksAssetsQuery request, CancellationToken cancellationToken)
    {
        // The null-conditional hands the repository a null filter when request is null, instead of
        // throwing here.
        var assets = await _unitOfWork.BadgesRepository.GetBadgesAssets(request?.Filters, cancellationToken);
        // The link comment becomes BadgeLinkDescription, and the asset name, type and type id
        // become the Object fields. DateAssigned is relabelled as UTC with SpecifyKind, which
        // keeps the clock value (10:00 stays 10:00) and changes only Kind; a missing date stays
        // null. The Select is lazy, and it is null when the repository returned null.
        return new Public.Models.Public.v1.Common.CollectionResponse<BadgeLinkAssetDTO>(assets?.Select(asset => new BadgeLinkAssetDTO()
        {
            BadgeLinkName = asset.LinkName,
            BadgeLinkGroup = asset.LinkGroup,
            BadgeLinkDescription = asset.LinkComment,
            BadgeLinkUrl = asset.LinkUrl,
            BadgeName = asset.BadgeName,
            BadgeGroup = asset.BadgeGroup,
            BadgeDescription = asset.BadgeDescription,
            BadgeColor = asset.BadgeColor,
            ObjectName = asset.AssetName,
            ObjectType = asset.Type,
            ObjectTypeObjectId = asset.TypeObjectId,
            UserFirstName = asset.UserFirstName,
            UserLastName = asset.UserLastName,
            DateAssigned = asset.DateAssigned.HasValue ? DateTime.SpecifyKind((DateTime)asset.DateAssigned, DateTimeKind.Utc) : (DateTime?)null,
            IsLocalLink = asset.IsLocalLink
        }));
    }
}

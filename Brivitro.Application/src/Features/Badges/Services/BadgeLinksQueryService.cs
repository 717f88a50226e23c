/*
 * Reads the badge links attached to portal objects and turns them into DTOs: either full badge
 * items with their links, or compact icon and colour definitions. Each public entry point first
 * checks the badges license module and returns an empty result when it is missing or when nothing
 * matches. Batch lookups deduplicate the requested objects, query the repository once and group
 * the rows first by object and then by badge. The single-object lookup also evaluates the current
 * user's badge permission once and applies it to every item.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Application.Features.Badges.Builders;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.CommonModels.Enums;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Badges.Services;

internal class BadgeLinksQueryService : IBadgeLinksQueryService
{
    private IUnitOfWork _unitOfWork;
    private IBaseCurrentUserService _baseCurrentUserService;
    private IObjectPermissionFactory _objectPermissionFactory;
    private readonly ILicenseModulesService _licenseModulesService;

    public BadgeLinksQueryService(IUnitOfWork unitOfWork,
        IBaseCurrentUserService baseCurrentUserService,
        IObjectPermissionFactory objectPermissionFactory,
        ILicenseModulesService licenseModulesService)
    {
        _unitOfWork = unitOfWork;
        _baseCurrentUserService = baseCurrentUserService;
        _objectPermissionFactory = objectPermissionFactory;
        _licenseModulesService = licenseModulesService;
    }

    /// <summary>
    /// Returns the badges for several objects at once, each with its links, and without an edit
    /// permission flag. An object with no links gets no key, because the dictionary is built only
    /// from the rows the repository returns.
    /// </summary>
    public async Task<BadgesDictionary<BadgeItemDTO>> GetBadges(
        IEnumerable<ObjectIdWithType> objects, CancellationToken cancellationToken)
    {
        // A missing badges module is treated like an empty request, so the caller gets an empty
        // dictionary rather than an error.
        if (!await _licenseModulesService.HasBadgesModule(cancellationToken) || objects is null)
        {
            return new();
        }

        // Deduplicating first means an object passed twice is queried only once. Here, and in the
        // GroupBy below, rows under a freshly built key only merge if ObjectIdWithType compares by
        // value.
        var set = objects.ToHashSet();
        if (set.Count == 0)
        {
            return new();
        }

        var badges = await _unitOfWork.BadgeLinksRepository.GetBadgesForObjects(set, cancellationToken);

        if (badges.Count == 0)
        {
            return new();
        }

        // All badge definitions are loaded in one call, and the same list is passed to every
        // group's builder.
        var badgeDefinitions = await _unitOfWork.BadgesRepository.GetBadgeDefinitions(cancellationToken);

        return new BadgesDictionary<BadgeItemDTO>(
            badges
            .GroupBy(key => new ObjectIdWithType(key.ObjectId, key.ObjectType))
            .ToDictionary(key => key.Key, value =>
            {
                return GetGrouppedBadgesReadonly(badgeDefinitions,
                    value.ToList());
            }));
    }
    /// <summary>
    /// Keeps only links whose badge has IsDisplayedOnLink set. The filter is passed as an
    /// Expression rather than a delegate, so the repository can hand it to its query provider.
    /// </summary>
    public Task<BadgesDictionary<BadgeForObjectDto>> GetBadgeDefinitionsFiltered(
        IEnumerable<ObjectIdWithType> objects, CancellationToken cancellationToken)
    {
        return GetBadgeDefinitions(
            objects, badgelinks => badgelinks.Badge.IsDisplayedOnLink, cancellationToken);
    }
    /// <summary>
    /// Same as the filtered variant, but the predicate accepts every link.
    /// </summary>
    public Task<BadgesDictionary<BadgeForObjectDto>> GetBadgeDefinitionsAll(
        IEnumerable<ObjectIdWithType> objects, CancellationToken cancellationToken)
    {
        return GetBadgeDefinitions(
            objects, _ => true, cancellationToken);
    }

    /// <summary>
    /// Shared body of both definition lookups. It uses the same module, null and empty guards as
    /// the batch GetBadges, then groups the matching rows by object.
    /// </summary>
    private async Task<BadgesDictionary<BadgeForObjectDto>> GetBadgeDefinitions(
        IEnumerable<ObjectIdWithType> objects, System.Linq.Expressions.Expression<Func<BadgeLinks, bool>> filterExpression, CancellationToken cancellationToken)
    {
        if (!await _licenseModulesService.HasBadgesModule(cancellationToken) || objects is null)
        {
            return new();
        }

        var set = objects.ToHashSet();
        if (set.Count == 0)
        {
            return new();
        }

        var badgesDefinitions = await _unitOfWork.BadgesRepository.GetBadgeDefinitionsForObjects(set, filterExpression, cancellationToken);

        if (badgesDefinitions.Count == 0)
        {
            return new();
        }

        return new BadgesDictionary<BadgeForObjectDto>(
            badgesDefinitions
            .GroupBy(key => new ObjectIdWithType(key.ObjectId, key.ObjectType))
            .ToDictionary(key => key.Key, value => value
                .OrderBy(x => x.Sort).Select(x => new BadgeForObjectDto(x.BadgeId, x.IconType, ColorPaletteEnum.StringToType(x.Color))).ToList()));
    }

    /// <summary>
    /// Single-object variant. Unlike the batch method, each item also carries whether the current
    /// user may edit badges on this object.
    /// </summary>
    public async Task<List<BadgeItemDTO>> GetBadges(int objectId, SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken cancellationToken)
    {
        if (!await _licenseModulesService.HasBadgesModule(cancellationToken))
        {
            return new();
        }

        var badges = await _unitOfWork.BadgeLinksRepository.GetBadgesForObject(objectId, objectType, cancellationToken);

        if (badges.Count == 0)
        {
            return new();
        }

        var badgeDefinitions = await _unitOfWork.BadgesRepository.GetBadgeDefinitions(cancellationToken);

        return await GetGrouppedBadges(badgeDefinitions, badges, objectId, objectType);
    }

    /// <summary>
    /// Groups one object's links by badge, so links with BadgeIds 4, 4 and 7 give two items: badge
    /// 4 with two links and badge 7 with one. The current user's Id goes to the builder alongside
    /// each badge's links.
    /// </summary>
    private List<BadgeItemDTO> GetGrouppedBadgesReadonly(IList<Repository.EntityFrameworkModel.Models.Badges> badgeDefinitions,
        IList<BadgeLinks> badges)
    {
        var grouppedBadges = badges
            .GroupBy(cert => cert.BadgeId)
            .ToDictionary(key => key.Key, value => value.ToList());

        return grouppedBadges.Select(badgeGroup =>
            new BadgeItemDTOBuilder()
            .SetDefinition(badgeDefinitions, badgeGroup.Key)
            .AddLinks(badgeGroup.Value, _baseCurrentUserService.Id)
            .Build())
            .ToList();
    }

    private async Task<List<BadgeItemDTO>> GetGrouppedBadges(IList<Repository.EntityFrameworkModel.Models.Badges> badgeDefinitions,
        IList<BadgeLinks> badges,
        int objectId,
        SharedObjectTypeEnum.ObjectType objectType)
    {
        var grouppedBadges = badges
            .GroupBy(cert => cert.BadgeId)
            .ToDictionary(key => key.Key, value => value.ToList());

        // The permission depends only on the object, not on the badge, so it is checked once
        // outside the Select and every item receives the same flag.
        var badgePermission = await GetPermission(objectId, objectType);
        return grouppedBadges.Select(badgeGroup =>
            new BadgeItemDTOBuilder()
            .SetDefinition(badgeDefinitions, badgeGroup.Key)
            .AddLinks(badgeGroup.Value, _baseCurrentUserService.Id)
            .AddEditPermission(badgePermission)
            .Build())
            .ToList();
    }

    private List<BadgeTooltipItemDTO> GetGrouppedBadgesByUser(IList<Repository.EntityFrameworkModel.Models.Badges> badgeDefinitions,
        List<BadgeLinks> badges)
    {
        var grouppedBadges = badges
            .GroupBy(cert => cert.LicenseId)
            .ToDictionary(key => key.Key, value => value.ToList());

        var badgeDefinitionsDictionary = badgeDefinitions.ToDictionary(key => key.BadgeId);

        return grouppedBadges.Select(badgeGroup => new BadgeTooltipItemDTO
        {
            UserId = badgeGroup.Key,
            LastModificationDate = badgeGroup.Value.Max(link => link.LastModificationDate),
            Definitions = badgeGroup.Value.Select(link =>
                new BadgeForObjectDto(link.BadgeId,
                    badgeDefinitionsDictionary[link.BadgeId].IconType,
                    ColorPaletteEnum.StringToType(badgeDefinitionsDictionary[link.BadgeId].Color))
            ).OrderBy(link => badgeDefinitionsDictionary[link.Id].Sort).ToList()
        }).ToList();
    }

    /// <summary>
    /// Picks the permission service for the object's type and asks whether the current user may
    /// perform the Badge role action on that object.
    /// </summary>
    private async Task<bool> GetPermission(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        return await _objectPermissionFactory
            .GetService(objectType)
            .IsUserPermittedToSpecificActionsAsync(objectId,
                RoleActionType.RoleAction.Badge
        );
    }
}

/*
 * Builds one BadgeItemDTO in steps that all write to the same instance, which Build then returns.
 * SetDefinition copies the matching badge's definition and sort order. AddLinks turns link rows
 * into link DTOs, newest first, and sets IsMine on those whose LicenseId equals the given user id.
 * AddEditPermission reads those IsMine flags, so it only has an effect when called after AddLinks.
 */
using Brivitro.CommonModels.Enums;
using Brivitro.Helpers.Extensions.CollectionExtension;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Badges.Builders;

using Badges = Brivitro.Repository.EntityFrameworkModel.Models.Badges;

internal class BadgeItemDTOBuilder
{
    private readonly BadgeItemDTO badgeItem;

    /// <summary>
    /// False when there are no links yet, since a null chain never compares equal to true.
    /// </summary>
    private bool AnyIsMine => badgeItem?.Links?.Any(link => link.IsMine) == true;

    public BadgeItemDTOBuilder()
    {
        this.badgeItem = new BadgeItemDTO();
    }

    public BadgeItemDTOBuilder SetDefinition(IList<Badges> badges, int id)
    {
        if (badges.IsListNullOrEmpty())
        {
            return this;
        }

        var modelDefinition = badges.FirstOrDefault(definition => definition.BadgeId == id);

        var badgeDefinitionDto = new BadgeDefinitionDTO(modelDefinition.BadgeId,
            modelDefinition.Title,
            modelDefinition.Description,
            modelDefinition.IconType,
            ColorPaletteEnum.StringToType(modelDefinition.Color)
        );
        badgeItem.Definition = badgeDefinitionDto;
        // A badge with no stored sort value gets 999, so in a normal list it sorts after badges
        // numbered below that.
        badgeItem.Sort = modelDefinition.Sort ?? 999;

        return this;
    }

    public BadgeItemDTOBuilder AddLinks(IEnumerable<BadgeLinks> links, int currentUserId)
    {
        if (links == null)
        {
            return this;
        }
        
        this.badgeItem.Links = links.Select(link =>
        {
            var creationDate = link.CreationDate;
            // A modification date is reported only when it falls more than one second after
            // creation. An edit saved half a second after creating the link gives null, while one
            // two seconds later keeps LastModificationDate.
            var modificationDate = link.LastModificationDate - link.CreationDate > TimeSpan.FromSeconds(1) ? link.LastModificationDate : (DateTime?)null;

            return new BadgeLinkDTO(link.BadgeLinkId, link.Comment, link.LicenseId, creationDate, modificationDate)
            {
                IsMine = link.LicenseId == currentUserId
            };
        })
        .OrderByDescending(link => link.CreationDate)
        .ToList();

        return this;
    }

    public BadgeItemDTOBuilder AddEditPermission(bool hasBadgePermission)
    {
        if (!AnyIsMine)
        {
            return this;
        }

        if (this.badgeItem.Links?.Count == 0)
        {
            return this;
        }

        // Only the current user's links get CanEdit set, and the other links keep their default
        // value.
        foreach (var link in this.badgeItem.Links.Where(link => link.IsMine))
        {
            link.CanEdit = hasBadgePermission;
        }

        return this;
    }

    public BadgeItemDTO Build()
    {
        return this.badgeItem;
    }
}

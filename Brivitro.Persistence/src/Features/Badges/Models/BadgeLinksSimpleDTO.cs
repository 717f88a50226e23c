/*
 * One badge link's id, comment, user id and last modification time.
 */
using System;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public record BadgeLinksSimpleDTO(int BadgeLinkId, string Comment, int UserId, DateTime LastModificationDate);
}

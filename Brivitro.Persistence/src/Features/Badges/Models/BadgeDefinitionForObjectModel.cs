/*
 * Flat object-to-badge row, where Color stays a string and Sort may be null.
 */
namespace Brivitro.Persistence.Features.Badges.Models
{
    public record BadgeDefinitionForObjectModel(int ObjectId, string ObjectType, int BadgeId, string IconType, string Color, int? Sort);
}

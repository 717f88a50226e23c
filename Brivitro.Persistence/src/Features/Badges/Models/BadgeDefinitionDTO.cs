/*
 * Full badge definition: passes Id, IconType and Color up to BadgeForObjectDto and adds Title and
 * Description.
 */
using Brivitro.CommonModels.Enums;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public record BadgeDefinitionDTO(int Id, string Title, string Description, string IconType, ColorPaletteEnum.ColorPalette Color)
        : BadgeForObjectDto(Id, IconType, Color);
}

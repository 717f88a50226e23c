/*
 * Minimal badge shape of id, icon type and palette color, which BadgeDefinitionDTO extends.
 */
using Brivitro.CommonModels.Enums;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public record BadgeForObjectDto(int Id, string IconType, ColorPaletteEnum.ColorPalette Color);
}

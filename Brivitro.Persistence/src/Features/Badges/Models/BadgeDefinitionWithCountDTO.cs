/*
 * Badge definition with its sort order, system and display flags and a link count, not derived
 * from BadgeForObjectDto.
 */
using Brivitro.CommonModels.Enums;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public record BadgeDefinitionWithCountDTO(int Id, string Title, string Description, ColorPaletteEnum.ColorPalette Color, string IconType, int Sort, bool IsSystem, bool IsDisplayedOnLink, bool IsDisplayedOnMenu, int LinkCount);
}

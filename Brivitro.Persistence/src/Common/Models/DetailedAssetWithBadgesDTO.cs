/*
 * Extends DetailedAssetDTO with a container of badge definitions for the asset.
 */
using Brivitro.Persistence.Features.Badges.Models;

namespace Brivitro.Persistence.Common.Models
{
    public class DetailedAssetWithBadgesDTO : DetailedAssetDTO
    {
        public BadgeDefinitionsContainer BadgeDefinitions { get; set; }
    }
}

/*
 * Groups a detailed asset with its parent asset, its data source and a container of badge
 * definitions.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public class BadgeLinkAssetDTO
    {
        public DetailedAssetDTO Asset { get; set; }
        public SimpleAssetDTO Parent { get; set; }
        public SimpleDataSourceDTO DataSource { get; set; }
        public BadgeDefinitionsContainer BadgeDefinitions { get; set; }
    }
}

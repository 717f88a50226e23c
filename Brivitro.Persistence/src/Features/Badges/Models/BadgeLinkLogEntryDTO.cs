/*
 * Groups a badge link with its badge definition, its data source and the asset and parent asset it
 * concerns. Asset and Parent may be null.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Persistence.Features.Badges.Models
{
    public class BadgeLinkLogEntryDTO
    {
        public SimpleAssetDTO? Asset { get; set; }
        public SimpleAssetDTO? Parent { get; set; }
        public SimpleDataSourceDTO DataSource { get; set; }
        public BadgeDefinitionDTO BadgeDefinition { get; set; }
        public BadgeLinksSimpleDTO BadgeLink { get; set; }
    }
}

/*
 * Base shape pairing an asset with a data source; TableWithoutPKDTO extends it.
 */
using Brivitro.CommonModels.Models.Features.DataSources;

namespace Brivitro.Persistence.Common.Models.StewardHub;

public class StewardHubAssetDTO
{
    public SimpleAssetDTO Asset { get; set; }
    public SimpleDataSourceDTO DataSource { get; set; }
}

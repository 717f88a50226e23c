/*
 * Adds table statistics to the inherited asset and data source pair.
 */
using Brivitro.CommonModels.Models.Features.Tables;

namespace Brivitro.Persistence.Common.Models.StewardHub;

public class TableWithoutPKDTO : StewardHubAssetDTO
{
    public TableStatsDTO TableStats { get; set; }
}

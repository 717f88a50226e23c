/*
 * Bundles an asset, a data source and an extended column description into one mutable object; each
 * property stays null until set.
 */
using Brivitro.CommonModels.Models.Features.Columns;
using Brivitro.CommonModels.Models.Features.DataSources;

namespace Brivitro.Persistence.Common.Models.StewardHub;

public class ColumnForTermSuggestionDTO
{
    public SimpleAssetDTO Asset { get; set; }
    public SimpleDataSourceDTO DataSource { get; set; }
    public ExtendedSimpleColumnDTO Column { get; set; }
}

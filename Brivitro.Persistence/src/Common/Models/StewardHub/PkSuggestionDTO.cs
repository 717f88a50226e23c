/*
 * Pairs an asset, a data source and a column with a PkName, a SuggestionId and an integer
 * PkProbability, all settable, with references starting null.
 */
using Brivitro.CommonModels.Models.Features.Columns;
using Brivitro.CommonModels.Models.Features.DataSources;

namespace Brivitro.Persistence.Common.Models.StewardHub;

public class PKSuggestionDTO
{
    public SimpleAssetDTO Asset { get; set; }
    public SimpleDataSourceDTO DataSource { get; set; }
    public SimpleColumnDTO Column { get; set; }
    public string PkName { get; set; }
    public int SuggestionId { get; set; }
    public int PkProbability { get; set; }
}

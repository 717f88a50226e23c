/*
 * Keyword result for a table; Newtonsoft serializes its database under the fixed JSON key
 * "database".
 */
using Brivitro.Repository.Services.Features.Keyword.DTOS.Common;
using Newtonsoft.Json;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Keyword.DTOS;

public class KeywordTableDTO: KeywordDataAssetBase
{
    public string DisplayNameWithoutTitle { get; set; }
    [JsonProperty("database")]
    public DatabaseKeywordDTO Database { get; set; }
}

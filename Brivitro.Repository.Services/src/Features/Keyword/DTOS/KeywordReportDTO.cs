/*
 * Keyword result for a report, adding a display name without title and its database.
 */
using Brivitro.Repository.Services.Features.Keyword.DTOS.Common;

namespace Brivitro.Repository.Services.Features.Keyword.DTOS;

public class KeywordReportDTO : KeywordDataAssetBase
{
    public string DisplayNameWithoutTitle { get; set; }
    public DatabaseKeywordDTO Database { get; set; }
}

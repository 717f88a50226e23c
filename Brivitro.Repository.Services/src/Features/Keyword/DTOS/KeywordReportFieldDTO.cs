/*
 * Keyword result for a report field, adding a display name without title and its parent object.
 */
using Brivitro.Repository.Services.Features.Keyword.DTOS.Common;

namespace Brivitro.Repository.Services.Features.Keyword.DTOS;

public class KeywordReportFieldDTO: KeywordDataAssetBase
{
    public string DisplayNameWithoutTitle { get; set; }
    public ParentDatabaseObject ParentDatabaseObject { get; set; }
}

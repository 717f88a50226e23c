/*
 * Keyword result for a column: the shared fields plus data type text, length held as a string, and
 * its parent object.
 */
using Brivitro.Repository.Services.Features.Keyword.DTOS.Common;

namespace Brivitro.Repository.Services.Features.Keyword.DTOS;

public class KeywordColumnStructureDTO: KeywordDataAssetBase
{
    public string DataTypeDisplay { get; set; }
    public string DataLength { get; set; }
    public ParentDatabaseObject ParentDatabaseObject { get; set; }
}

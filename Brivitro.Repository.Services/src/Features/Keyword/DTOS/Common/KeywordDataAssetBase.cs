/*
 * Fields shared by table, report, column and report field keyword results: id, names, class, type,
 * keyword term, tag title and an integer score.
 */
using Brivitro.Repository.Services.Features.Keyword.DTOS;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Keyword.DTOS.Common;

public class KeywordDataAssetBase
{
    public ValueNameDTO Class { get; set; }
    public ValueNameDTO Type { get; set; }
    public string DisplayName { get; set; }
    public int Id { get; set; }
    public KeywordTermDTO KeywordTerm { get; set; }
    public string TagTitle { get; set; }
    public string Name { get; set; }
    public int Score { get; set; }
}

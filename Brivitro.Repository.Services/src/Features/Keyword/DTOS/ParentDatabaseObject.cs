/*
 * Parent object referenced by column and report field results: its id, display names, name,
 * database, class and type.
 */
using Brivitro.Repository.Services.Features.Keyword.DTOS.Common;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Keyword.DTOS;

public class ParentDatabaseObject
{
    public int Id { get; set; }
    public string DisplayName { get; set; }
    public string DisplayNameWithoutTitle { get; set; }
    public DatabaseKeywordDTO Database { get; set; }
    public string Name { get; set; }
    public ValueNameDTO Class { get; set; }
    public ValueNameDTO Type { get; set; }
}

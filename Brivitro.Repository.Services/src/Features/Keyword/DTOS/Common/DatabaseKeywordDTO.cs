/*
 * Summary of a database in keyword results: id, display name, title, and its DBMS and class as
 * value-name pairs.
 */
namespace Brivitro.Repository.Services.Features.Keyword.DTOS.Common;

using Persistence.Common.Models;

public class DatabaseKeywordDTO
{
    public int Id { get; set; }
    public string DisplayName { get; set; }
    public string Title { get; set; }
    public ValueNameDTO Dbms { get; set; }
    public ValueNameDTO Class { get; set; }
}

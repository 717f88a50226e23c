/*
 * Pairs a column's id and display name with that column's lookup values.
 */
namespace Brivitro.Repository.Services.Features.Lookups.DTO;

public class ColumnLookupDTO
{
    public int Id { get; set; }
    public string DisplayName { get; set; }
    public LookupValuesDTO Values { get; set; }
}

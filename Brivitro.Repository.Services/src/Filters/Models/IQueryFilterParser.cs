namespace Brivitro.Repository.Services.Filters.Models;

/// <summary>
/// A parsed filter value handed from a registered parser to its query handler (FiltersManager).
/// </summary>
public interface IQueryFilterParser
{
}

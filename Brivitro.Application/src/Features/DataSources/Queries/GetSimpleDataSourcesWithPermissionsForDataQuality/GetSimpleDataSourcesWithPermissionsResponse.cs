/*
 * Row shape for the data quality data source list: an id plus nullable display name, type and
 * class.
 */
namespace Brivitro.Application.Features.DataSources.Queries.GetSimpleDataSourcesWithPermissionsForDataQuality;

public class GetSimpleDataSourcesWithPermissionsResponse
{
    public int Id { get; init; }
    public string? DisplayName { get; init; }
    public string? Type { get; init; }
    public string? Class { get; init; }
}

/*
 * Summary view of a data source by id, name, title, type and class, which the detailed response
 * extends.
 */
namespace Brivitro.Public.Models.Public.v1.Features.DataSources.Responses;

public class SimpleDataSourceResponse
{
    public int Id { get; init; }

    public string Name { get; init; }

    public string Title { get; init; }

    public string Type { get; init; }

    public string Class { get; init; }
}

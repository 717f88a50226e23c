/*
 * Holds one flow from an inflow object to an outflow object, with each side's id, type and
 * database id, set only at initialization.
 */
namespace Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;

public class DataLineageContextDataFlow
{
    public int InflowObjectId { get; init; }
    public string InflowObjectType { get; init; }
    public int OutflowObjectId { get; init; }
    public string OutflowObjectType { get; init; }
    public int InflowObjectDatabaseId { get; init; }
    public int OutflowObjectDatabaseId { get; init; }
}

namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces.Query;

/// <summary>
/// IColumnDataLineageQueryService for objects stored in the tables table.
/// </summary>
public interface ITablesColumnDataLineageQueryService : IColumnDataLineageQueryService
{
}

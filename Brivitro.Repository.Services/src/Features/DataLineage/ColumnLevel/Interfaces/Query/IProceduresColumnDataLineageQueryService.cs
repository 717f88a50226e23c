namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces.Query;

/// <summary>
/// IColumnDataLineageQueryService for objects stored in the procedures table.
/// </summary>
public interface IProceduresColumnDataLineageQueryService : IColumnDataLineageQueryService
{
}

namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces.Query;

/// <summary>
/// IColumnDataLineageQueryService for objects stored in the reports table.
/// </summary>
public interface IReportsColumnDataLineageQueryService : IColumnDataLineageQueryService
{
}

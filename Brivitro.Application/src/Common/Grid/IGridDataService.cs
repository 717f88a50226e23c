/*
 * Fetches grid rows as TOut objects for the requested columns, shaped by a GridDefinition.
 */
namespace Brivitro.Application.Common.Grid;

public interface IGridDataService
{
    Task<List<TOut>> GetGridData<T, TOut>(
        List<string> columns,
        GridDefinition<T, TOut> gridDefinition,
        CancellationToken cancellationToken = default
    ) where TOut : class;
}

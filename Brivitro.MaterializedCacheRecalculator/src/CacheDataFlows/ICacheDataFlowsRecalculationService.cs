namespace Brivitro.MaterializedCacheRecalculator.CacheDataFlows;

/// <summary>
/// Recomputes cache_data_flows (object to object flows through a processor) from data_processes and data_flows.
/// </summary>
public interface ICacheDataFlowsRecalculationService
{
    Task Recalculate();
}

namespace Brivitro.Application.Features.DataSets.Queries.GetTabCounter;

/// <summary>
/// The positional order must match the constructor call in GetTabCountersQueryHandler.
/// </summary>
public record TableTabCountersResponse(
    int ColumnsCount,
    int SchemaChangeTrackingCount,
    int ReferencingListCount,
    int ReferencedListCount,
    int ChildrenCount);

/*
 * Bundles the six counts shown on a column's tabs, which the tab-counters handler returns
 * together.
 */
namespace Brivitro.Application.Features.Columns.Queries.GetTabCounters;
public record ColumnTabCountersResponse(int LookupValuesCount, int SchemaChangeTrackingCount, int ReferencingListCount, int ReferencedListCount, int SimilarColumnsByNameOrTitleCount, int LinkedColumnsByTermsCount);

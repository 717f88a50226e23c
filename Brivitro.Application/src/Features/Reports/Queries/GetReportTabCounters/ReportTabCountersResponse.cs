/*
 * Carries the single child count that the tab counter handler computes for an object.
 */
namespace Brivitro.Application.Features.Reports.Queries.GetReportTabCounters;

public record ReportTabCountersResponse(int ChildrenCount);

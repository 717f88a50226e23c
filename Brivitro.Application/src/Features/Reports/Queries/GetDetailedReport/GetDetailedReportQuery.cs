/*
 * Query asking for the detailed projection of one report, identified by its integer id.
 */
namespace Brivitro.Application.Features.Reports.Queries.GetDetailedReport;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;

public record GetDetailedReportQuery(int Id) : IQueryRequest<DetailedReportResponse>;

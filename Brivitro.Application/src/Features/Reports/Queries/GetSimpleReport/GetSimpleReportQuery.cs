/*
 * Defines the query that asks for one simple report by its integer id.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;

namespace Brivitro.Application.Features.Reports.Queries.GetSimpleReport;

public record GetSimpleReportQuery(int Id) : IQueryRequest<SimpleReportResponse>;

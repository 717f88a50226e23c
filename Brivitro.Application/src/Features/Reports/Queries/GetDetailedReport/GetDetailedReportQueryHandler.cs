/*
 * Loads one report projected straight into the detailed response, and turns a missing row into the
 * report not-found error.
 */
namespace Brivitro.Application.Features.Reports.Queries.GetDetailedReport;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Reports.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;

internal sealed class GetDetailedReportQueryHandler : IQueryRequestHandler<GetDetailedReportQuery, DetailedReportResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetDetailedReportQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<DetailedReportResponse>> Handle(GetDetailedReportQuery request, CancellationToken cancellationToken)
    {
        // The repository maps the report with this id into the response type, and null here means
        // no report matched.
        var response = await this.unitOfWork.ReportsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<DetailedReportResponse>(request.Id, cancellationToken);
        // A found response converts implicitly into success; otherwise the failure carries
        // ReportErrors.notFound.
        return response is not null ? response : Result<DetailedReportResponse>.Failure(ReportErrors.notFound);
    }
}

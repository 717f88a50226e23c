/*
 * Fetches one report by id, projected straight into the public simple report response. A missing
 * report becomes the not-found failure rather than a null success.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.Reports.Errors;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Reports.Queries.GetSimpleReport;

internal sealed class GetSimpleReportQueryHandler : IQueryRequestHandler<GetSimpleReportQuery, SimpleReportResponse>
{
    private readonly IUnitOfWork unitOfWork;

    public GetSimpleReportQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<SimpleReportResponse>> Handle(GetSimpleReportQuery request, CancellationToken cancellationToken)
    {
        // Projection happens in the repository, so only the response shape is read. The result is
        // null when no report has this id.
        var model = await unitOfWork.ReportsRepository.ProjectToFirstOrDefaultWithoutPermissionsAsync<SimpleReportResponse>(request.Id, cancellationToken);

        // A non-null model converts implicitly to a success result, and null yields
        // ReportErrors.notFound.
        return model is not null
                   ? model
            : Result<SimpleReportResponse>.Failure(ReportErrors.notFound);
    }
}

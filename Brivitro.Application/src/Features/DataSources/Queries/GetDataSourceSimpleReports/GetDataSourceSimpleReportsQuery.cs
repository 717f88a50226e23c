/*
 * Returns the reports tied to one data source. The query carries the id and the report query
 * parameters, and the validator checks the id. The handler forwards both values to the public data
 * sources repository and wraps the resulting list in a collection response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Validations;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Reports;
using Brivitro.Public.Models.Public.v1.Features.Reports.Responses;
using FluentValidation;

namespace Brivitro.Application.Features.DataSources.Queries.GetDataSourceSimpleReports;

public record GetDataSourceSimpleReportsQuery(int Id, ReportsQueryParameters QueryParameters) : IQueryRequest<CollectionResponse<SimpleReportResponse>>;

internal sealed class GetDataSourceSimpleReportsQueryHandler : IQueryRequestHandler<GetDataSourceSimpleReportsQuery,
    CollectionResponse<SimpleReportResponse>>
{
    private readonly IUnitOfWork _unitOfWork;

    public GetDataSourceSimpleReportsQueryHandler(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async Task<Result<CollectionResponse<SimpleReportResponse>>> Handle(GetDataSourceSimpleReportsQuery request,
        CancellationToken cancellationToken)
    {
        // The repository does all filtering and projection to SimpleReportResponse. An id that
        // matches nothing is not turned into an error here.
        var projectedList = await _unitOfWork.PublicDataSourcesRepository.GetSimpleReportsListAsync(request.Id,
            request.QueryParameters, cancellationToken);
        // The collection is converted implicitly to a successful Result.
        return new CollectionResponse<SimpleReportResponse>(projectedList);
    }
}

public class GetDataSourceSimpleReportsQueryValidator : AbstractValidator<GetDataSourceSimpleReportsQuery>
{
    public GetDataSourceSimpleReportsQueryValidator()
    {
        // Only Id is validated. QueryParameters is not checked here.
        RuleFor(getDataSourceSimpleReportsQuery => getDataSourceSimpleReportsQuery.Id)
            .MustBeValidId();
    }
}

/*
 * Answers the columns query by passing the report Id and the caller's column parameters to the
 * reports repository on the injected unit of work. The repository's items are wrapped in a
 * collection response, which becomes the handler's result.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;

namespace Brivitro.Application.Features.Reports.Queries.GetReportColumns
{
    internal sealed class GetReportColumnsQueryHandler : IQueryRequestHandler<GetReportColumnsQuery, 
        CollectionResponse<SimpleColumnResponse>>
    {
        private readonly IUnitOfWork unitOfWork;

        public GetReportColumnsQueryHandler(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public async Task<Result<CollectionResponse<SimpleColumnResponse>>> Handle(GetReportColumnsQuery request, 
            CancellationToken cancellationToken)
        {
            // The bare response is returned where a Result is expected, so it relies on an
            // implicit conversion to Result.
            return new CollectionResponse<SimpleColumnResponse>(await this.unitOfWork.ReportsRepository.GetColumnsByIdAsync(request.Id, 
                request.ColumnsQueryParameters, cancellationToken));
        }
    }
}

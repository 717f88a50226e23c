/*
 * Answers the parameters query by passing the report Id and the caller's filter parameters to the
 * reports repository on the injected unit of work. The returned items are then wrapped in a
 * collection response for the mediator result.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Parameters.Responses;

namespace Brivitro.Application.Features.Reports.Queries.GetReportParameters
{
    internal sealed class GetReportParametersQueryHandler : IQueryRequestHandler<GetReportParametersQuery, 
        CollectionResponse<SimpleParameterResponse>>
    {
        private readonly IUnitOfWork unitOfWork;

        public GetReportParametersQueryHandler(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public async Task<Result<CollectionResponse<SimpleParameterResponse>>> Handle(GetReportParametersQuery request, 
            CancellationToken cancellationToken)
        {
            // The filter object goes to the repository unchanged, and the handler applies no
            // defaults of its own.
            return new CollectionResponse<SimpleParameterResponse>(await this.unitOfWork.ReportsRepository.GetParametersByIdAsync(request.Id, 
                request.ParametersQueryParameters, cancellationToken));
        }
    }
}

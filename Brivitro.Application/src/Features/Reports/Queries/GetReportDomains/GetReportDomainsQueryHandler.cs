/*
 * Answers the domains query by fetching a report's domains from the reports repository on the
 * injected unit of work. The list is wrapped in a collection response, and unlike the columns
 * handler no filter parameters are passed.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.Domains;

namespace Brivitro.Application.Features.Reports.Queries.GetReportDomains
{
    internal sealed class GetReportDomainsQueryHandler: IQueryRequestHandler<GetReportDomainsQuery, 
        CollectionResponse<SimpleDomainResponse>>
    {
        private readonly IUnitOfWork unitOfWork;

        public GetReportDomainsQueryHandler(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public async Task<Result<CollectionResponse<SimpleDomainResponse>>> Handle(GetReportDomainsQuery request, 
            CancellationToken cancellationToken)
        {
            // The bare response is returned where a Result is expected, so it relies on an
            // implicit conversion to Result.
            return new CollectionResponse<SimpleDomainResponse>(await this.unitOfWork.ReportsRepository.GetDomainsByIdAsync(request.Id, 
                cancellationToken));
        }
    }
}

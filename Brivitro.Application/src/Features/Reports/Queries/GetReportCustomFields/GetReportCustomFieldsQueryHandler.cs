/*
 * Serves the custom fields query by passing the report Id straight to the reports repository's
 * GetCustomFieldsAsync and returning the awaited value.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;

namespace Brivitro.Application.Features.Reports.Queries.GetReportCustomFields
{
    internal sealed class GetReportCustomFieldsQueryHandler :
        IQueryRequestHandler<GetReportCustomFieldsQuery, CustomFieldCollection>
    {
        private IUnitOfWork unitOfWork;

        public GetReportCustomFieldsQueryHandler(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public async Task<Result<CustomFieldCollection>> Handle(GetReportCustomFieldsQuery request, CancellationToken cancellationToken)
        {
            // No collection wrapper is built here, because the repository's value is returned as
            // it is, so its type decides how the Result is formed.
            return await unitOfWork.ReportsRepository.GetCustomFieldsAsync(request.ReportId, cancellationToken);
        }
    }
}

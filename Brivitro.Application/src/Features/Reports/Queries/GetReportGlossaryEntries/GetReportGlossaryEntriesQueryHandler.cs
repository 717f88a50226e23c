/*
 * Answers the glossary entries query by loading a report's entries through the reports repository
 * on the injected unit of work. The entries are wrapped in a collection response, following the
 * domains handler's pattern without any filter parameters.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;

namespace Brivitro.Application.Features.Reports.Queries.GetReportGlossaryEntries
{
    internal sealed class GetReportGlossaryEntriesQueryHandler : IQueryRequestHandler<GetReportGlossaryEntriesQuery, 
        CollectionResponse<SimpleGlossaryEntryResponse>>
    {
        private readonly IUnitOfWork unitOfWork;

        public GetReportGlossaryEntriesQueryHandler(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public async Task<Result<CollectionResponse<SimpleGlossaryEntryResponse>>> Handle(GetReportGlossaryEntriesQuery request, 
            CancellationToken cancellationToken)
        {
            // The repository call finishes before the response is constructed, and the finished
            // response converts implicitly to the Result the method returns.
            return new CollectionResponse<SimpleGlossaryEntryResponse>
                (await this.unitOfWork.ReportsRepository.GetGlossaryEntriesByIdAsync(request.Id, cancellationToken));
        }
    }
}

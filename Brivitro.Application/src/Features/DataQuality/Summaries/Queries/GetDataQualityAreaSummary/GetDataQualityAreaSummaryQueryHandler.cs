/*
 * Answers the area summary request in two steps: it loads the raw summary rows for the area id
 * through the unit of work's data quality summaries repository, then maps the whole list into a
 * single summary with AutoMapper. The handler has no failure path of its own and always wraps the
 * mapped summary in a success result, so any rejection of a bad or unsupported id must happen
 * before it runs.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Persistence;
using MediatR;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityAreaSummary
{
    internal sealed class GetDataQualityAreaSummaryQueryHandler : IQueryRequestHandler<GetDataQualityAreaSummaryQuery, DataQualitySummary>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly AutoMapper.IMapper mapper;

        public GetDataQualityAreaSummaryQueryHandler(IUnitOfWork unitOfWork, AutoMapper.IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
        }

        public async Task<Result<DataQualitySummary>> Handle(GetDataQualityAreaSummaryQuery request,
            CancellationToken cancellationToken)
        {
            // The list may be empty, and it is passed to the mapper as it is, so the summary built
            // from no rows depends on the mapping profile.
            IReadOnlyList<DataQualitySummaryRaw> summaryRaw = await unitOfWork.DataQualitySummariesRepository.GetAreaSummaryAsync(request.AreaId, cancellationToken);

            return Result<DataQualitySummary>.Success(mapper.Map<DataQualitySummary>(summaryRaw));
        }
    }
}

/*
 * Answers the column summary request by loading the raw summary rows for the column id from the
 * data quality summaries repository and mapping the whole list into one summary with AutoMapper.
 * The handler has no failure path of its own and always returns a success result, so a bad or
 * unsupported column id must be rejected before it runs.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;
using MediatR;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityColumnSummary
{
    internal sealed class GetDataQualityColumnSummaryQueryHandler : IQueryRequestHandler<GetDataQualityColumnSummaryQuery, DataQualitySummary>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly AutoMapper.IMapper mapper;

        public GetDataQualityColumnSummaryQueryHandler(IUnitOfWork unitOfWork, AutoMapper.IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
        }

        public async Task<Result<DataQualitySummary>> Handle(GetDataQualityColumnSummaryQuery request,
            CancellationToken cancellationToken)
        {
            // An empty list is passed to the mapper as it is, so what a summary with no rows looks
            // like depends on the mapping profile.
            IReadOnlyList<DataQualitySummaryRaw> summaryRaw = await unitOfWork.DataQualitySummariesRepository.GetColumnSummaryAsync(request.ColumnId, cancellationToken);

            return Result<DataQualitySummary>.Success(mapper.Map<DataQualitySummary>(summaryRaw));
        }
    }
}

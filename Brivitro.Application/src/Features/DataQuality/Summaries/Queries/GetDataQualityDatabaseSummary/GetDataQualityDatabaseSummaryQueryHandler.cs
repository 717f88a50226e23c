/*
 * Answers the database summary request by loading the raw summary rows for the database id from
 * the data quality summaries repository and mapping the whole list into one summary with
 * AutoMapper. The handler has no failure path of its own and always returns a success result, so
 * unknown or unsupported databases must be rejected before it runs.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;
using MediatR;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityDatabaseSummary
{
    internal sealed class GetDataQualityDatabaseSummaryQueryHandler : IQueryRequestHandler<GetDataQualityDatabaseSummaryQuery, DataQualitySummary>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly AutoMapper.IMapper mapper;

        public GetDataQualityDatabaseSummaryQueryHandler(IUnitOfWork unitOfWork, AutoMapper.IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
        }

        public async Task<Result<DataQualitySummary>> Handle(GetDataQualityDatabaseSummaryQuery request,
            CancellationToken cancellationToken)
        {
            // An empty list is handed to the mapper unchanged, so how a summary with no rows looks
            // depends on the mapping profile.
            IReadOnlyList<DataQualitySummaryRaw> summaryRaw = await unitOfWork.DataQualitySummariesRepository.GetDatabaseSummaryAsync(request.DatabaseId, cancellationToken);

            return Result<DataQualitySummary>.Success(mapper.Map<DataQualitySummary>(summaryRaw));
        }
    }
}

/*
 * Answers the domain summary request by loading the raw summary rows for the domain id from the
 * data quality summaries repository and mapping the whole list into one summary with AutoMapper.
 * The handler has no failure path of its own and always returns a success result, so access and
 * support checks must run before it.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Features.DataQuality.Summaries.Queries.Common.Models;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.DataQuality.Summaries.Models;
using MediatR;

namespace Brivitro.Application.Features.DataQuality.Summaries.Queries.GetDataQualityDomainSummary
{
    internal sealed class GetDataQualityDomainSummaryQueryHandler : IQueryRequestHandler<GetDataQualityDomainSummaryQuery, DataQualitySummary>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly AutoMapper.IMapper mapper;

        public GetDataQualityDomainSummaryQueryHandler(IUnitOfWork unitOfWork, AutoMapper.IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
        }

        public async Task<Result<DataQualitySummary>> Handle(GetDataQualityDomainSummaryQuery request,
            CancellationToken cancellationToken)
        {
            // An empty list goes to the mapper as it is, and the mapping profile decides what a
            // summary with no rows looks like.
            IReadOnlyList<DataQualitySummaryRaw> summaryRaw = await unitOfWork.DataQualitySummariesRepository.GetDomainSummaryAsync(request.DomainId, cancellationToken);

            return Result<DataQualitySummary>.Success(mapper.Map<DataQualitySummary>(summaryRaw));
        }
    }
}

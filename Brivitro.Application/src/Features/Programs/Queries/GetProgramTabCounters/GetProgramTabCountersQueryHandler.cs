/*
 * Answers the tab counters query by asking the children repository for child counts of the object
 * named by id and type, then wrapping those counts in the response.
 */
namespace Brivitro.Application.Features.Programs.Queries.GetProgramTabCounters;

using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Sieve.Models;

internal sealed class GetProgramTabCountersQueryHandler : IQueryRequestHandler<GetProgramTabCountersQuery, ProgramTabCountersResponse>
{
    private IUnitOfWork unitOfWork;

    public GetProgramTabCountersQueryHandler(IUnitOfWork unitOfWork)
    {
        this.unitOfWork = unitOfWork;
    }

    public async Task<Result<ProgramTabCountersResponse>> Handle(GetProgramTabCountersQuery request, CancellationToken cancellationToken)
    {
        // A fresh Sieve model with no filters, sorts or paging set is passed to the count call.
        var filter = new SieveModel();

        var objectCounts = await this.unitOfWork.ChildrenCompositeRepository.GetChildrenListCountByIdAndTypeAsync(
            request.ObjectId, request.ObjectType, filter, cancellationToken);

        // No not-found check is made here, so whatever the repository returns is wrapped in the
        // response as it is.
        return new ProgramTabCountersResponse(objectCounts);
    }
}

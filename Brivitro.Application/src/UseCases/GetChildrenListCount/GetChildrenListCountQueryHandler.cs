/*
 * Answers the count query by asking the children repository how many children the given object
 * has, with no badge or data-source lookups.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Application.UseCases.GetChildrenListCount
{
    internal sealed class GetChildrenListCountQueryHandler : IQueryRequestHandler<GetChildrenListCountQuery, int>
    {
        private readonly IUnitOfWork unitOfWork;

        public GetChildrenListCountQueryHandler(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public async Task<Result<int>> Handle(GetChildrenListCountQuery request, CancellationToken cancellationToken)
        {
            // The query itself, a SieveModel, is passed as the third argument so its filters apply
            // to the count.
            var counter =
                await unitOfWork.ChildrenCompositeRepository.GetChildrenListCountByIdAndTypeAsync(request.ObjectId, request.ObjectType, request, cancellationToken);

            return counter;
        }
    }
}

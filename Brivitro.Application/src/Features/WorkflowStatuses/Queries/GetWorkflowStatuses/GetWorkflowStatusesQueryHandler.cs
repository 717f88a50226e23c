/*
 * Answers the workflow statuses query by projecting the statuses repository straight into the
 * public response model and wrapping the resulting list in a collection response. Unlike the
 * workflow types handler, this handler adds no filter or license check of its own, so an empty
 * repository simply yields an empty collection.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.WorkflowStatuses;

namespace Brivitro.Application.Features.WorkflowStatuses.Queries.GetWorkflowStatuses;

internal sealed class GetWorkflowStatusesQueryHandler : IQueryRequestHandler<GetWorkflowStatusesQuery, CollectionResponse<WorkflowStatusResponse>>
{
    #region Fields
	private IUnitOfWork _unitOfWork;
    #endregion

    #region Constructor
    public GetWorkflowStatusesQueryHandler(
        IUnitOfWork unitOfWork
    )
    {
        _unitOfWork = unitOfWork;
    }
    #endregion

    #region Methods
    public async Task<Result<CollectionResponse<WorkflowStatusResponse>>> Handle(GetWorkflowStatusesQuery request, CancellationToken cancellationToken)
    {
        return new CollectionResponse<WorkflowStatusResponse>(await _unitOfWork.WorkflowStatusesRepository.ProjectToListAsync<WorkflowStatusResponse>(cancellationToken));
    }
    #endregion
}

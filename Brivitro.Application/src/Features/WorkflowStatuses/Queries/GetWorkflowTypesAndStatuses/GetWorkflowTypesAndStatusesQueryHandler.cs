/*
 * Returns workflows with their types and statuses, projected into the response model, but only
 * when the account's license includes the Workflows module. The license check runs first, so an
 * unlicensed account gets an empty collection inside a successful result and the repository is
 * never queried. The asset-count handler sends this query through the mediator, and with an empty
 * result it finds no statuses and returns its own empty response.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Persistence;
using Brivitro.Public.Models.Public.v1.Common;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.AccountLicense.Interfaces;

namespace Brivitro.Application.Features.WorkflowStatuses.Queries.GetWorkflowTypesAndStatuses;

internal sealed class GetWorkflowTypesAndStatusesQueryHandler : IQueryRequestHandler<GetWorkflowTypesAndStatusesQuery, CollectionResponse<GetWorkflowTypesAndStatusesResponse>>
{
    #region Fields
	private IUnitOfWork _unitOfWork;
	private ILicenseModulesService _licenseModulesService;
    #endregion

    #region Constructor
    public GetWorkflowTypesAndStatusesQueryHandler(
        IUnitOfWork unitOfWork, 
        ILicenseModulesService licenseModulesService
    )
    {
        _unitOfWork = unitOfWork;
        _licenseModulesService = licenseModulesService;
    }
    #endregion

    #region Methods
    public async Task<Result<CollectionResponse<GetWorkflowTypesAndStatusesResponse>>> Handle(GetWorkflowTypesAndStatusesQuery request, CancellationToken cancellationToken)
    {
        if (!await _licenseModulesService.HasWorkflowsModule(cancellationToken))
        {
            // An empty collection is returned instead of a failure, so callers can read Value
            // without handling an error.
            return new CollectionResponse<GetWorkflowTypesAndStatusesResponse>(Array.Empty<GetWorkflowTypesAndStatusesResponse>());
        }
        return new CollectionResponse<GetWorkflowTypesAndStatusesResponse>(await _unitOfWork.WorkflowsRepository.ProjectToListAsync<GetWorkflowTypesAndStatusesResponse>(cancellationToken));
    }
    #endregion
}

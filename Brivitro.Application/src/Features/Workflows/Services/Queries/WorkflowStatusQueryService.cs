/*
 * Returns workflow statuses only when the account's license includes the workflows module, and an
 * empty array otherwise. GetStatus loads the full list through GetAllStatuses and picks one status
 * with the GetWorkflowStatusDTO extension, so the same license check applies to it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Application.Features.Workflows.Extensions;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Application.Features.Workflows.Services.Queries;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

public class WorkflowStatusQueryService : IWorkflowStatusQueryService
{
    private ILicenseModulesService licenseModulesService;
    private IUnitOfWork unitOfWork; 
    public WorkflowStatusQueryService(ILicenseModulesService licenseModulesService, IUnitOfWork unitOfWork)
    {
        this.licenseModulesService = licenseModulesService;
        this.unitOfWork = unitOfWork;
    }

    public async Task<IEnumerable<WorkflowStatuses>> GetAllStatuses(CancellationToken ct = default)
    {
        // The license is checked on every call, before the repository is queried.
        if (!await licenseModulesService.HasWorkflowsModule(ct))
        {
            return System.Array.Empty<WorkflowStatuses>(); // Without WorkflowsModule without Statuses
        }

        return await unitOfWork.WorkflowStatusesRepository.GetAllAsync(ct);
    }

    public async Task<WorkflowStatusDTO> GetStatus(int workflowStatusId, CancellationToken ct = default)
    {
        // All statuses are loaded, and the requested one is selected from them in memory.
        return (await GetAllStatuses(ct))
            .GetWorkflowStatusDTO(workflowStatusId);
    }
}

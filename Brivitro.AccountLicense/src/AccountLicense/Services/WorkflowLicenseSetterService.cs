/*
 * Marks workflows as set up once a workflow license is present. InstallWorkflow returns early when
 * there is no license or when the installed check is already true; that check is cached and backed
 * by the WORKFLOW_SET configuration. Otherwise it unpublishes every status except the one named
 * Published and sets WORKFLOW_SET to TRUE. It saves both changes in a single SaveChangesAsync call
 * and then caches true.
 */
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.AccountLicense.Services;

public class WorkflowLicenseSetterService : IWorkflowLicenseSetterService
{
    private readonly IWorkflowInstalledMemoryCache workflowInstalledMemoryCache;
    private readonly IUnitOfWork unitOfWork;
    private const string PUBLISHED_STATUS = "Published";
    private const string TRUE_VALUE = "TRUE";

    public WorkflowLicenseSetterService(IWorkflowInstalledMemoryCache workflowInstalledMemoryCache, IUnitOfWork unitOfWork)
    {
        this.workflowInstalledMemoryCache = workflowInstalledMemoryCache;
        this.unitOfWork = unitOfWork;
    }

    public async Task InstallWorkflow(bool hasWorkflowLicense)
    {
        if (!hasWorkflowLicense)
        {
            return;
        }

        if (await CheckHasAlreadyWorkflowInstalled())
        {
            return;
        }

        await SetWorkflowStatuses();
        await SetWorkflowConfigFlag();
        // Saving before setting the cache means a failed save leaves the flag uncached, so a later
        // call tries again.
        await unitOfWork.SaveChangesAsync();
        workflowInstalledMemoryCache.Set(true);
    }

    private Task<bool> CheckHasAlreadyWorkflowInstalled()
    {
        return workflowInstalledMemoryCache.GetOrCreateAsync(async () =>
        {
            var config = await unitOfWork.ConfigurationsRepository.GetWorkflowSetConfigurationAsync();
            // A missing row or any value other than exactly TRUE counts as not installed.
            return config?.Value == TRUE_VALUE;
        });
    }

    private async Task SetWorkflowStatuses()
    {
        var statuses = await unitOfWork.WorkflowStatusesRepository.GetAllWithTrackingAsync();

        foreach (var status in statuses)
        {
            // String Equals here is ordinal and case-sensitive, so only a status named exactly
            // Published keeps its flag.
            if (!status.Name.Equals(PUBLISHED_STATUS))
            {
                status.Published = false;
            }
        }

        unitOfWork.WorkflowStatusesRepository.UpdateRange(statuses);
    }

    private async Task SetWorkflowConfigFlag()
    {
        var config = await unitOfWork.ConfigurationsRepository.GetWorkflowSetConfigurationAsync();

        // Creates the WORKFLOW_SET row on first install, otherwise overwrites its value.
        if (config == null)
        {
            var newConfig = new Configuration()
            {
                Key = "WORKFLOW_SET",
                Value = TRUE_VALUE
            };
            await unitOfWork.ConfigurationsRepository.AddConfigurationAsync(newConfig);
        }
        else
        {
            config.Value = TRUE_VALUE;
            unitOfWork.ConfigurationsRepository.UpdateConfiguration(config);
        }
    }
}

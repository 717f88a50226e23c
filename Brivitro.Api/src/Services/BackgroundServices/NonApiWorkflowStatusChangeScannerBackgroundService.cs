/*
 * Polls for workflow status history rows that have not been notified yet, sends notifications for
 * them, and then marks them as notified. It runs at the Notifications-configured interval, with a
 * minimum of 60 seconds. The three services come from one scope that lives as long as the loop.
 * Each iteration first checks that the license has the workflows module and stops early if it does
 * not. Sending happens before marking. If sending throws, the rows stay unmarked, the base loop
 * logs the error, and they are picked up again on the next iteration.
 */
using Brivitro.Api.Services.BackgroundServices.Commons;
using Brivitro.Api.Settings;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Application.Common.Extensions;
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;

namespace Brivitro.Api.Services.BackgroundServices;

/// <summary>
/// Sends notifications about workflow status changes.
/// </summary>
public class NonApiWorkflowStatusChangeScannerBackgroundService : BaseBackgroundService
{
    private readonly IServiceProvider servicesProvider;

    public NonApiWorkflowStatusChangeScannerBackgroundService(
        IServiceProvider services,
        IOptionsMonitor<DefaultConnection> connectionTrigger,
        IConfiguration configuration,
        ILogger<BaseBackgroundService> logger) : base(connectionTrigger, logger)
    {
        this.servicesProvider = services;

        NotificationSettings setting = configuration.GetSection("Notifications").Get<NotificationSettings>();
        // A missing Notifications section leaves this null, so the interval falls back to 60
        // seconds.
        timeInterval = setting?.CheckNonApiWorkflowStatusChangesIntervalInSeconds;
    }

    protected override async Task ExecuteAsyncWhenDbConnected(CancellationToken ct)
    {
        using IServiceScope scope = servicesProvider.CreateScope();

        // The scope is disposed only when LoopAsyncInterval returns, which happens on stopping.
        // Until then these instances are reused on every iteration.
        IWorkflowStatusHistoryService workflowStatusHistoryService = scope.GetServiceFromScope<IWorkflowStatusHistoryService>();
        IWorkflowStatusHistoryNotificationCommandService workflowStatusHistoryNotificationCommandService = scope.GetServiceFromScope<IWorkflowStatusHistoryNotificationCommandService>();
        ILicenseModulesService licenseModuleService = scope.GetServiceFromScope<ILicenseModulesService>();

        await LoopAsyncInterval(ct, () => ExecuteLogic(licenseModuleService, workflowStatusHistoryService, workflowStatusHistoryNotificationCommandService, ct));
    }

    private async Task ExecuteLogic(ILicenseModulesService licenseModuleService, IWorkflowStatusHistoryService workflowStatusHistoryService, IWorkflowStatusHistoryNotificationCommandService workflowStatusHistoryNotificationCommandService, CancellationToken ct = default)
    {
        //boolean to optimize performance so in case user has no access to workflow module the command to get not notified histories is not executed
        bool canReadAnyWorkflowStatusHistory = await licenseModuleService.HasWorkflowsModule(ct);

        // Returning here skips the history query on every iteration while the module is not
        // licensed.
        if (!canReadAnyWorkflowStatusHistory)
        {
            return;
        }

        List<WorkflowStatusHistory> statusesHistory = await workflowStatusHistoryService.GetNotNotifiedWorkflowHistoriesWithTracking(ct);

        // Nothing to send, so nothing gets marked either.
        if (statusesHistory.IsListNullOrEmpty())
        {
            return;
        }

        // SendNotifications gets default rather than ct.
        await workflowStatusHistoryNotificationCommandService.SendNotifications(statusesHistory, default);
        // Rows are marked by WorkflowStatusHistoryId only after sending has finished without
        // throwing.
        await workflowStatusHistoryService.SetUserWasNotified(statusesHistory.Select(row => row.WorkflowStatusHistoryId));
    }
}

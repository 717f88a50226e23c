/*
 * Sends web notifications for one command inside a dependency-injection scope of its own. It
 * builds a rule context from the command's status, type and subtype, then loads the command's
 * objects together with the custom fields that the context names. For each object id found among
 * them, it collects the users the rules make available and sends those users an ASSIGN_TO_CF
 * notification from the command's user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Common.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsInWorkflowStatus;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Application.Features.Workflows.Interfaces;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.Features.Workflows.Models.Commands;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Workflows.Services.Commands
{
    public class WorkflowStatusNotificationCommandService : IWorkflowStatusNotificationCommandService
    {
        private readonly IServiceProvider services;

        public WorkflowStatusNotificationCommandService(IServiceProvider services)
        {
            this.services = services;
        }

        public async Task SendNotifications(SendNotificationsCommand command)
        {
            // The scope is disposed when this method returns, so every later step must stay
            // awaited before that point.
            using var serviceScope = services.CreateScope();
            var workflowRuleProcessor = serviceScope.GetServiceFromScope<IWorkflowRuleProcessor>();
            var workflowRuleContext =
                await workflowRuleProcessor.BuildAllUsersAvailabilityContext(command.StatusId, command.ObjectType, command.ObjectSubtype);
            var objectsWithCF = await GetObjectsWithCF(command, serviceScope, workflowRuleContext.CustomFieldColNames);

            await SendNotifications(command, objectsWithCF, workflowRuleContext, serviceScope);
        }

        private Task<List<AssetInStatusQueryModel>> GetObjectsWithCF(SendNotificationsCommand command,
            IServiceScope serviceScope, IEnumerable<string> cfFieldNames)
        {
            var request = new GetObjectsInWorkflowStatusRequest()
            {
                StatusId = command.StatusId, ObjectType = SharedObjectTypeEnum.TypeToString(command.ObjectType),
                ObjectSubtype = command.ObjectSubtype
            };

            // The factory picks the asset service by object type, and the query is limited to the
            // command's ids. ToListAsync loads the results while the scope is still alive.
            return serviceScope.GetServiceFromScope<IAssetWorkflowServiceFactory>()
                .CreateService(command.ObjectType)
                .GetAssetCFInStatusQuery(request, command.ObjectIds, cfFieldNames).ToListAsync();
        }

        private async Task SendNotifications(SendNotificationsCommand command,
            IEnumerable<AssetInStatusQueryModel> assets, Application.Features.Workflows.Models.Queries.WorkflowRuleProcessorContext ruleProcessorContext,
            IServiceScope serviceScope)
        {
            var notificationService = serviceScope.GetServiceFromScope<IWebNotificationService>();

            // The loop walks the command's ids rather than the loaded assets, so an id with no
            // loaded asset is skipped without notice. Each lookup scans the list linearly.
            foreach (var objectId in command.ObjectIds)
            {
                var asset = assets.FirstOrDefault(obj => obj.Id == objectId);

                if (asset is not null)
                {
                    var availableUserIds =
                        Assets.Tools.AssigneeUsersCollector.Collect(asset, ruleProcessorContext);

                    // One notification call is made per object, and each call is awaited before
                    // the next.
                    await notificationService.SendNotificationsAsync(command.UserId, availableUserIds.ToList(),
                        NotificationEnum.NotificationTextName.ASSIGN_TO_CF,
                        objectId, SharedObjectTypeEnum.TypeToString(command.ObjectType));
                }
            }
        }
    }
}

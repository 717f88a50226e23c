/*
 * Turns a batch of workflow status history rows into notification commands and passes each one to
 * the per-command notification service. SendNotifications keeps only the newest row per object and
 * maps the authors' logins to license ids through the Licenses table. It then groups the rows by
 * parsed object type and builds the commands. Domains and areas are further split by a domain type
 * read from the database, while other object types get a null subtype. Within each type and
 * subtype, one command is made per author and status, and the commands are sent one after another.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.Features.Workflows.Models.Commands;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Application.Features.Workflows.Services.Commands
{
    public class WorkflowStatusHistoryNotificationCommandService : IWorkflowStatusHistoryNotificationCommandService
    {
        private readonly RepositoryDbContext repositoryDbContext;
        private readonly IWorkflowStatusNotificationCommandService workflowStatusNotificationCommandService;

        public WorkflowStatusHistoryNotificationCommandService(RepositoryDbContext repositoryDbContext, IWorkflowStatusNotificationCommandService workflowStatusNotificationCommandService)
        {
            this.repositoryDbContext = repositoryDbContext;
            this.workflowStatusNotificationCommandService = workflowStatusNotificationCommandService;
        }

        public async Task SendNotifications(IEnumerable<WorkflowStatusHistory> statusHistories, CancellationToken ct = default)
        {
            // A null or empty batch sends nothing and touches neither the database nor the
            // notifier.
            if (statusHistories is null || !statusHistories.Any())
                return;

            // Rows A (older) and B (newer) for the same object id and type reduce to B alone, so
            // only the latest status of each object is notified.
            var statusHistoriesForNotifications = GetLastStatusHistories(statusHistories);
            var users = await GetUsers(statusHistoriesForNotifications, ct);

            if (users is null)
                return;

            // Rows for which StringToType gives no value are dropped here and produce no command.
            IDictionary<SharedObjectTypeEnum.ObjectType, List<WorkflowStatusHistory>> statusHistoriesDictionary =
                GetStatusHistoriesDictionary(statusHistoriesForNotifications);

            IList<SendNotificationsCommand> notificationsCommands =
                await GenerateNotificationCmds(statusHistoriesDictionary, users, ct);

            // Each command is awaited before the next starts, so a failure stops the remaining
            // commands.
            foreach (SendNotificationsCommand notificationsCommand in notificationsCommands)
            {
                await workflowStatusNotificationCommandService.SendNotifications(notificationsCommand);
            }
        }

        /// <summary>
        /// The grouping key is the pair of ObjectId and ObjectType, so equal ids under different
        /// types stay separate. The result is lazy and is enumerated again by each caller.
        /// </summary>
        private IEnumerable<WorkflowStatusHistory> GetLastStatusHistories(IEnumerable<WorkflowStatusHistory> statusHistories)
        {
            return statusHistories.GroupBy(statusHistory => new
            {
                statusHistory.ObjectId,
                statusHistory.ObjectType
            }).Select(gr => gr.OrderByDescending(wh => wh.CreationDate).First());
        }

        private IDictionary<SharedObjectTypeEnum.ObjectType, List<WorkflowStatusHistory>> GetStatusHistoriesDictionary(IEnumerable<WorkflowStatusHistory> statusHistories)
        {
            return statusHistories.GroupBy(statusHistory => SharedObjectTypeEnum.StringToType(statusHistory.ObjectType))
                .Where(gr => gr.Key.HasValue)
                .ToDictionary(gr => gr.Key.Value, gr => gr.ToList());
        }

        /// <summary>
        /// Builds a map from login to LicenseId. Logins without a Licenses row are absent, and
        /// their rows are later skipped by the ContainsKey check in GenerateAssetNotificationCmds.
        /// Two Licenses rows with the same Login would make ToDictionaryAsync throw.
        /// </summary>
        private Task<Dictionary<string, int>> GetUsers(IEnumerable<WorkflowStatusHistory> statusHistories, CancellationToken ct = default)
        {
            var userLogins = statusHistories.Select(statusHistory => statusHistory.CreatedBy).Distinct();

            if (!userLogins.Any())
                return Task.FromResult((Dictionary<string, int>)null);

            return repositoryDbContext.Licenses.Where(user => userLogins.Contains(user.Login)).ToDictionaryAsync(user => user.Login, user => user.LicenseId, ct);
        }

        /// <summary>
        /// Domain and Area need a database lookup to find their subtype. Any other parsed type is
        /// passed straight through with a null subtype.
        /// </summary>
        private async Task<IList<SendNotificationsCommand>> GenerateNotificationCmds(IDictionary<SharedObjectTypeEnum.ObjectType, List<WorkflowStatusHistory>> statusHistoriesDictionary, Dictionary<string, int> users, CancellationToken ct = default)
        {
            var notificationCmds = new List<SendNotificationsCommand>();

            foreach (var objectStatusHistories in statusHistoriesDictionary)
            {
                IEnumerable<SendNotificationsCommand> commands = objectStatusHistories.Key switch
                {
                    SharedObjectTypeEnum.ObjectType.Domain => await GenerateDomainNotificationCmds(objectStatusHistories.Value, users, ct),
                    SharedObjectTypeEnum.ObjectType.Area => await GenerateAreaNotificationCmds(objectStatusHistories.Value, users, ct),
                    _ => GenerateAssetNotificationCmds(objectStatusHistories.Key, null, objectStatusHistories.Value, users)
                };

                notificationCmds.AddRange(commands);
            }

            return notificationCmds;
        }

        /// <summary>
        /// Domain ids that match no Domains row fall into no subtype group, so their rows produce
        /// no command.
        /// </summary>
        private async Task<IEnumerable<SendNotificationsCommand>> GenerateDomainNotificationCmds(
            IList<WorkflowStatusHistory> statusHistories, Dictionary<string, int> users, CancellationToken ct = default)
        {
            var domainIds = statusHistories.Select(statusHistory => statusHistory.ObjectId);

            var objectIdsBySubtype = await repositoryDbContext.Domains
                .Where(domain => domainIds.Contains(domain.DomainId))
                .GroupBy(domain => domain.Type)
                .ToDictionaryAsync(gr => gr.Key, gr => gr.Select(domain => domain.DomainId), ct);

            return GenerateInformationArchitectureNotificationCmds(SharedObjectTypeEnum.ObjectType.Domain,
                statusHistories, users, objectIdsBySubtype);
        }

        /// <summary>
        /// An area's subtype is the Type of the domain it belongs to, not a field of the area
        /// itself.
        /// </summary>
        private async Task<IEnumerable<SendNotificationsCommand>> GenerateAreaNotificationCmds(
            IList<WorkflowStatusHistory> statusHistories, Dictionary<string, int> users, CancellationToken ct = default)
        {
            var areaIds = statusHistories.Select(statusHistory => statusHistory.ObjectId);

            var objectIdsBySubtype = await repositoryDbContext.Areas
                .Where(area => areaIds.Contains(area.AreaId))
                .GroupBy(area => area.Domain.Type)
                .ToDictionaryAsync(gr => gr.Key, gr => gr.Select(area => area.AreaId), ct);

            return GenerateInformationArchitectureNotificationCmds(SharedObjectTypeEnum.ObjectType.Area, statusHistories,
                users, objectIdsBySubtype);
        }

        /// <summary>
        /// For each subtype, only the rows whose ObjectId belongs to that subtype's id list are
        /// passed on. For example, with {"A": [1], "B": [2]}, the row for object 1 is tagged "A"
        /// and the row for object 2 is tagged "B".
        /// </summary>
        private IEnumerable<SendNotificationsCommand> GenerateInformationArchitectureNotificationCmds(
            SharedObjectTypeEnum.ObjectType objectType, IList<WorkflowStatusHistory> statusHistories,
            Dictionary<string, int> users, Dictionary<string, IEnumerable<int>> objectIdsBySubtype)
        {
            return objectIdsBySubtype.SelectMany(gr => GenerateAssetNotificationCmds(objectType, gr.Key, statusHistories.Where(statusHistory => gr.Value.Contains(statusHistory.ObjectId)).ToList(), users));
        }

        /// <summary>
        /// A group is skipped when its StatusId or author is null, or when the author is missing
        /// from users, so the non-null assertion on StatusId is covered by the filter.
        /// </summary>
        private IEnumerable<SendNotificationsCommand> GenerateAssetNotificationCmds(
            SharedObjectTypeEnum.ObjectType objectType, string objectSubtype, IList<WorkflowStatusHistory> statusHistories,
            Dictionary<string, int> users)
        {
            // Every command from one call carries only the asset ids of its own author and status
            // group. For example, two authors over assets 1 and 2 receive ObjectIds {1} and {2}.
            return statusHistories.GroupBy(statusHistory => new
                {
                    User = statusHistory.CreatedBy, statusHistory.StatusId
                })
                .Where(grByUserAndStatus => grByUserAndStatus.Key.StatusId != null && grByUserAndStatus.Key.User != null && users.ContainsKey(grByUserAndStatus.Key.User))
                .Select(grByUserAndStatus => new SendNotificationsCommand
                {
                    ObjectType = objectType,
                    ObjectSubtype = objectSubtype,
                    UserId = users[grByUserAndStatus.Key.User],
                    ObjectIds = grByUserAndStatus.Select(statusHistory => statusHistory.ObjectId),
                    StatusId = grByUserAndStatus.Key.StatusId!.Value
                });
        }
    }
}

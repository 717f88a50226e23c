/*
 * Reads notifications through a query service and turns them into DTOs: paged for the current
 * user, one by id for a given user, or all non-API ones from a time interval grouped per notified
 * user. Every read path sends its query rows through GetNotificationDTOs. That method normalizes
 * object types and dates in place, then loads object links, workflow status histories and data
 * sources, and hands all of them to BuildNotificationDTOs. The class also counts unread and total
 * notifications for the current user and lists the followers of an object, leaving out the current
 * user.
 */
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.CommonModels.Features.DataSources;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Features.Notifications.DTO;
using Brivitro.Repository.Services.Features.Notifications.Enums;
using Brivitro.Repository.Services.Features.Notifications.Extensions;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NotificationQueryModel = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.NotificationQueryMappings.NotificationQueryModel;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services
{
    public class NotifcationsDbProvider : BaseService, INotificationsDbProvider
    {
        private readonly ICurrentUserService currentUserService;
        private readonly FollowingUsersServiceFactory followingUsersServiceFactory;
        private readonly INotificationsQueryService notificationsQueryService;
        private readonly INotificationsLinkProvider notificationsLinkProvider;
        private readonly IWorkflowStatusHistoryService workflowStatusHistoryService;
        private readonly IUnitOfWork unitOfWork;

        public NotifcationsDbProvider(
            RepositoryDbContext repositoryDbContext,
            ICurrentUserService currentUserService,
            FollowingUsersServiceFactory followingUsersServiceFactory,
            INotificationsQueryService notificationsQueryService,
            INotificationsLinkProvider notificationsLinkProvider,
            IWorkflowStatusHistoryService workflowStatusHistoryService,
            IUnitOfWork unitOfWork
            ) : base(repositoryDbContext)
        {
            this.currentUserService = currentUserService;
            this.followingUsersServiceFactory = followingUsersServiceFactory;
            this.notificationsQueryService = notificationsQueryService;
            this.notificationsLinkProvider = notificationsLinkProvider;
            this.workflowStatusHistoryService = workflowStatusHistoryService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Builds DTOs for every non-API notification in the interval and groups them by
        /// NotifiedUserId. For example, three DTOs for user 5 and one for user 8 give {5: three
        /// items, 8: one item}. No rows give an empty dictionary before any link, workflow or data
        /// source loading.
        /// </summary>
        public async Task<Dictionary<int, List<NotificationDTO>>> GetAllNewNonApiNotificationsFromCurrentInterval(int timeInterval)
        {
            var notifications = await notificationsQueryService.GetAllNotificationsNotFromApiQuery(timeInterval).ToListAsync(); 

            if (!notifications.Any())
            {
                return new Dictionary<int, List<NotificationDTO>>();
            }

            return (await GetNotificationDTOs(notifications))
                .GroupBy(dto => dto.NotifiedUserId)
                .ToDictionary(gr => gr.Key, gr => gr.ToList());
        }

        public Task<IEnumerable<NotificationDTO>> GetAllNotificationsForUser(int count, int offset)
        {
            return GetNotificationsForUser(count, offset, false);
        }

        /// <summary>
        /// Uses the same paging as GetAllNotificationsForUser but passes onlyNotShown as true, so
        /// the query service filters out notifications already shown.
        /// </summary>
        public Task<IEnumerable<NotificationDTO>> GetNotShownNotificationsForUser(int count, int offset)
        {
            return GetNotificationsForUser(count, offset, true);
        }

        public async Task<NotificationDTO> GetNotShownNotification(int notificationId, int notifiedUserId)
        {
            // The lookup runs inside the query built for notifiedUserId, so an id outside that
            // query gives null just as a missing id does.
            var notification = await notificationsQueryService.GetNotificationsQuery(notifiedUserId)
                .FirstOrDefaultAsync(n => n.NotificationId == notificationId);

            if (notification == null)
            {
                return null;
            }

            // Wraps the single row in an array to reuse the batch DTO path, which yields one DTO
            // or none.
            return (await GetNotificationDTOs(new[] { notification })).FirstOrDefault();
        }

        public async Task<NotificationsCountDTO> GetNotificationsCount()
        {
            // Two separate count queries, awaited one after the other.
            var unreadNotifications = await notificationsQueryService.GetCurrentUserUnreadNotifications().CountAsync();
            var allNotifications = await notificationsQueryService.GetCurrentUserAllNotifications().CountAsync();

            return new NotificationsCountDTO
            {
                UnreadNotifications = unreadNotifications,
                AllNotifications = allNotifications
            };
        }

        public async Task<List<int>> GetFollowers(Brivitro.Shared.Enums.FollowingObjectTypeEnum.FollowingObjectType followingObjectType, int followingObjectId)
        {
            // The factory picks a following-users service by object type, and the single id is
            // wrapped in an array because GetUserIds takes several. The current user's id is
            // dropped, so followers [4, 7, 9] with current user 7 give [4, 9].
            return (await followingUsersServiceFactory.Get(followingObjectType)
                .GetUserIds(followingObjectType, new[] { followingObjectId }))
                .Where(x => x != currentUserService.Id)
                .ToList();
        }

        private async Task<IEnumerable<NotificationDTO>> GetNotificationsForUser(int count, int offset, bool onlyNotShown)
        {
            // ToListAsync materializes the page first, so the several passes in
            // GetNotificationDTOs enumerate a list and do not rerun the query.
            var notifications = await notificationsQueryService.GetNotificationsQuery(count, offset, onlyNotShown)
                .ToListAsync();

            return await GetNotificationDTOs(notifications);
        }

        private async Task<IEnumerable<NotificationDTO>> GetNotificationDTOs(IEnumerable<NotificationQueryModel> notifications)
        {
            if (!notifications.Any())
            {
                return Enumerable.Empty<NotificationDTO>();
            }

            // Normalization mutates the rows, and its ToList fixes the result. The later Select
            // calls and BuildNotificationDTOs then see the same objects, and re-enumerating does
            // not rerun the projection and convert dates again.
            var normalizedNotifications = NormalizeNotification(notifications);

            var links = await notificationsLinkProvider.GetNotificationObjectsLinks(normalizedNotifications.Select(x => x.NotificationId));
            var workflowStatuses = await GetWorkflowStatusHistories(normalizedNotifications);
            // Loads every data source without permission filtering, whichever notifications are
            // present.
            var dataSources = await unitOfWork.DataSourcesRepository.ProjectToListWithoutPermissionsAsync<SimpleDataSourceModel>();

            return normalizedNotifications.BuildNotificationDTOs(links, workflowStatuses, dataSources);
        }

        private Task<List<EntityFrameworkModel.Models.WorkflowStatusHistory>> GetWorkflowStatusHistories(IEnumerable<NotificationQueryModel> notifications)
        {
            var workflowCategory = NotificationCategoryEnum.GetString(NotificationCategoryEnum.NotificationCategory.WORKFLOWS);
            // Takes type and id pairs only from notifications in the WORKFLOWS group that have an
            // ObjectId, so ObjectId.Value cannot throw. The query is lazy and is enumerated again
            // by Any and by the history service.
            var workflowObjects = notifications.Where(n => n.NotificationGroup == workflowCategory && n.ObjectId.HasValue)
                .Select(n => new ObjectIdWithType
                {
                    ObjectType = n.ObjectType,
                    ObjectId = n.ObjectId.Value
                });

            if (!workflowObjects.Any())
            {
                // With no workflow objects, returns a completed empty list and skips the history
                // service call.
                return Task.FromResult(new List<EntityFrameworkModel.Models.WorkflowStatusHistory>());
            }

            return workflowStatusHistoryService.GetWorkflowHistories(workflowObjects, CancellationToken.None);
        }

        private IList<NotificationQueryModel> NormalizeNotification(IEnumerable<NotificationQueryModel> notifications)
        {
            // Round-trips ObjectType through the shared enum to get its canonical string. It keeps
            // the original string when the round trip gives null, and converts
            // LastModificationDate to UTC through the database info repository.
            return notifications.Select(n =>
            {
                var normalizedObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.StringToType(n.ObjectType));
                if (normalizedObjectType != null)
                {
                    n.ObjectType = normalizedObjectType;
                }

                n.LastModificationDate = unitOfWork.DatabaseInfoRepository.ConvertToUtc(n.LastModificationDate);

                return n;
            })
            .ToList();
        }
    }
}

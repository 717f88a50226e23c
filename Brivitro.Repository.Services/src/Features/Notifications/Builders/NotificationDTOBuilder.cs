/*
 * Fluent builder for a single NotificationDTO: each setter writes into one instance created in the
 * constructor and returns the builder, and GetNotification hands back that same instance.
 * MentionedObject decides the link part. A missing link marks the object deleted, and a link
 * without permission marks access forbidden. A permitted link gets a NotificationLinkDTO filled
 * with the asset, then with the parent asset and data source when their ids exist.
 */
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Features.Notifications.DTO;
using Brivitro.Repository.Services.Features.Notifications.Enums;
using System;

namespace Brivitro.Repository.Services.Features.Notifications.Builders
{
    public class NotificationDTOBuilder
    {
        private readonly NotificationDTO notification;

        /// <summary>
        /// Resolves to "WORKFLOWS", the group name that switches Message into formatting mode.
        /// </summary>
        private readonly string workflowCategory = NotificationCategoryEnum.GetString(NotificationCategoryEnum.NotificationCategory.WORKFLOWS);

        private readonly string unknownWorkflowStatus = "Unknown Status";

        public NotificationDTOBuilder()
        {
            // Show starts false so it has a value even when WasShown is never called.
            this.notification = new NotificationDTO()
            {
                Show = false
            };
        }

        public static NotificationDTOBuilder CreateBuilder()
        {
            return new NotificationDTOBuilder();
        }

        public NotificationDTOBuilder NotificationIdentifiedBy(int id)
        {
            this.notification.Id = id;
            return this;
        }

        public NotificationDTOBuilder InitiatorUser(int? initatorId)
        {
            this.notification.InitiatorUserId = initatorId;
            return this;
        }

        public NotificationDTOBuilder NotifiedUser(int notifiedId)
        {
            this.notification.NotifiedUserId = notifiedId;
            return this;
        }

        public NotificationDTOBuilder Message(string message, string messageGroup, WorkflowStatusHistory workflowStatus)
        {
            // For the workflow group, message is a format string: "Now {0}" with no status gives
            // "Now Unknown Status". It must be a valid format string, or string.Format throws
            // FormatException. Other groups keep the text unchanged.
            this.notification.MessageText = messageGroup == workflowCategory
                ? string.Format(message, workflowStatus?.Name ?? unknownWorkflowStatus)
                : message;
            this.notification.MessageGroup = messageGroup;
            return this;
        }

        public NotificationDTOBuilder WasShown(bool wasShown)
        {
            this.notification.Show = wasShown;
            return this;
        }

        public NotificationDTOBuilder SentAt(DateTime dateTime)
        {
            this.notification.Time = dateTime;
            return this;
        }

        public NotificationDTOBuilder MentionedObject(NotificationObjectLinkInfo objectLink, SimpleDataSourceModel dataSource)
        {
            if (objectLink == null)
            {
                this.notification.LinkedObjectStatus = NotificationLinkedObjectStatus.Deleted;
                return this;
            }

            if (objectLink.HasPermission)
            {
                // Link must exist before the three helpers run, because each of them writes one of
                // its properties.
                this.notification.Link = new NotificationLinkDTO();
                this.BuildLinkAsset(objectLink);
                this.BuildLinkParentAsset(objectLink);
                this.BuildLinkDataSource(objectLink, dataSource);

                return this;
            }

            // LinkedObjectStatus is set only on the deleted and forbidden paths; a permitted link
            // leaves the enum's default value.
            this.notification.LinkedObjectStatus = NotificationLinkedObjectStatus.ForbiddenAccess;

            return this;
        }

        public NotificationDTO GetNotification()
        {
            // Returns the live instance, so calling a setter afterwards still changes it.
            return this.notification;
        }

        private void BuildLinkAsset(NotificationObjectLinkInfo link)
        {
            // A missing ObjectId becomes 0 through GetValueOrDefault.
            var baseAsset = new BaseAssetModel()
            {
                DataSourceId = link.ContainerId,
                IconId = link.IconId,
                Id = link.ObjectId.GetValueOrDefault(),
                Name = link.Name,
                Title = link.Title,
                Type = link.ObjectType,
                SubType = link.Subtype,
                Status = link.Status,
                Source = link.Source
            };

            this.notification.Link.Asset = new Application.Features.DataSources.Builders.SimpleAssetDTOBuilder()
                .SetBaseData(baseAsset)
                .Build();
        }

        private void BuildLinkParentAsset(NotificationObjectLinkInfo link)
        {
            // With no parent id, ParentAsset stays null.
            if (!link.ParentObjectId.HasValue)
            {
                return;
            }

            var baseParentAsset = new BaseAssetModel()
            {
                DataSourceId = link.ContainerId,
                Id = link.ParentObjectId.GetValueOrDefault(),
                Name = link.ParentName,
                Title = link.ParentTitle,
                Type = link.ParentType,
                SubType = link.ParentSubtype,
                Status = link.ParentStatus,
                Source = link.ParentSource
            };

            this.notification.Link.ParentAsset = new Application.Features.DataSources.Builders.SimpleAssetDTOBuilder()
                .SetBaseData(baseParentAsset)
                .Build();
        }

        private void BuildLinkDataSource(NotificationObjectLinkInfo link, SimpleDataSourceModel dataSource)
        {
            // The data source comes from the caller, but it is attached only when the link has a
            // container id.
            if (!link.ContainerId.HasValue)
            {
                return;
            }

            this.notification.Link.DataSource = new Application.Features.DataSources.Builders.SimpleDataSourceDTOBuilder()
                .SetBaseData(dataSource)
                .Build();
        }
    }
}

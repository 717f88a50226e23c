/*
 * Converts notification query rows into sanitized NotificationDTOs. Each row is matched to its
 * link by notification id, to a workflow status by object id and type, and to a data source by the
 * link's container id. It is then passed through NotificationDTOBuilder and one Sanitizer shared
 * by all rows.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.NotificationQueryMappings;
using Brivitro.Repository.Services.Features.Notifications.Builders;
using Brivitro.Repository.Services.Features.Notifications.DTO;
using Brivitro.Repository.Services.Services;

namespace Brivitro.Repository.Services.Features.Notifications.Extensions;

public static class NotificationQueryModelExtensions
{
    public static IEnumerable<NotificationDTO> BuildNotificationDTOs(this IEnumerable<NotificationQueryModel> models, 
        IEnumerable<NotificationObjectLinkInfo> links,
        IEnumerable<WorkflowStatusHistory> workflowStatuses,
        IEnumerable<SimpleDataSourceModel> dataSources)
    {
        var sanitizer = new Sanitizer();

        // Select is deferred, so matching, building and sanitizing run again on each enumeration,
        // and enumerating twice builds new DTOs.
        return models.Select(model =>
        {
            // A null collection yields null here; when there are duplicates, only the first match
            // is used.
            var linkObject = links?.FirstOrDefault(link => link.NotificationId == model.NotificationId);
            var workflowStatus = workflowStatuses?.FirstOrDefault(status => status.ObjectId == model.ObjectId && status.ObjectType == model.ObjectType);
            // With no link, the container id being compared is null.
            var dataSource = dataSources?.FirstOrDefault(dataSource => dataSource.Id == linkObject?.ContainerId);

            var dto = model.BuildNotificationDTO(linkObject, workflowStatus, dataSource);
            sanitizer.SanitizeObject(dto);

            return dto;
        });
    }

    private static NotificationDTO BuildNotificationDTO(this NotificationQueryModel model, NotificationObjectLinkInfo link, WorkflowStatusHistory workflowStatusHistory, SimpleDataSourceModel dataSource)
    {
        // WasShown overrides the builder's default Show value of false.
        return new NotificationDTOBuilder()
            .NotificationIdentifiedBy(model.NotificationId)
            .InitiatorUser(model.InitiatorUserId)
            .NotifiedUser(model.NotifiedUserId)
            .Message(model.Text, model.NotificationGroup, workflowStatusHistory)
            .MentionedObject(link, dataSource)
            .WasShown(model.Show)
            .SentAt(model.LastModificationDate)
            .GetNotification();
    }
}

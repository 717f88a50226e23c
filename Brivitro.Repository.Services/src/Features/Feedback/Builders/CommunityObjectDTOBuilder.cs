/*
 * Assembles one community item, either a feedback entry or a workflow status change, into a
 * CommunityObjectDTO. One result instance is created in the constructor, and every method fills
 * part of it and returns the builder, so calls chain and GetDTO hands back that same instance.
 * Callers pick one Default* method for the shared header (date, id, type, login), then add the
 * feedback body, workflow status or link. The Default* methods and AppendFeedback leave the result
 * unchanged when given null.
 */
using Brivitro.Application.Features.DataSources.Builders;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using static Brivitro.Repository.Services.Features.Feedback.Enums.FeedbackTypeEnum;
using Brivitro.Repository.Services.Features.Feedback.Services;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Feedback.Builders
{
    public class CommunityObjectDTOBuilder
    {
        /// <summary>
        /// Readonly and made once, so a builder builds one DTO; calling a method twice overwrites
        /// the earlier values in that same object.
        /// </summary>
        private readonly CommunityObjectDTO result;

        private readonly FeedbackTypeService feedbackTypeService;

        public CommunityObjectDTOBuilder()
        {
            this.feedbackTypeService = new FeedbackTypeService();
            this.result = new CommunityObjectDTO();
        }

        /// <summary>
        /// Returns the live instance, not a copy, so later calls on this builder still change it.
        /// </summary>
        public CommunityObjectDTO GetDTO()
        {
            return result;
        }

        public CommunityObjectDTOBuilder DefaultFromFeedback(IFeedbackWithUser model)
        {
            if (model == null)
                return this;
            result.CreatedAt = model.CreationDate;
            result.ID = model.FeedbackId;
            result.Type = feedbackTypeService.GetType(model.Type);
            // The login comes straight from the flat field on the model.
            result.UserLogin = model.Login;
            return this;
        }

        public CommunityObjectDTOBuilder DefaultFromFeedback(EntityFrameworkModel.Models.Feedback model)
        {
            if (model == null)
                return this;
            result.CreatedAt = model.CreationDate;
            result.ID = model.FeedbackId;
            result.Type = feedbackTypeService.GetType(model.Type);
            // When the User navigation is not loaded, UserLogin is null instead of throwing.
            result.UserLogin = model.User?.Login;
            return this;
        }

        public CommunityObjectDTOBuilder DefaultFromWorkflowHistory(WorkflowStatusHistory model)
        {
            if (model == null)
                return this;
            result.CreatedAt = model.CreationDate;
            result.ID = model.WorkflowStatusHistoryId;
            // Type is always WorkflowHistory whatever the row holds, and the login is taken from
            // CreatedBy.
            result.Type = feedbackTypeService.GetType(FeedbackType.WorkflowHistory);
            result.UserLogin = model.CreatedBy;
            return this;
        }

        public CommunityObjectDTOBuilder AppendFeedback(IFeedback feedback, IEnumerable<FeedbackCommentsResult> comments, int totalFeedbackComments)
        {
            if (feedback == null)
                return this;

            // The comment list and total are passed to FeedbackDTOBuilder unchanged.
            result.Feedback = new FeedbackDTOBuilder()
                .Build(feedback, comments, totalFeedbackComments);
            return this;
        }

        public CommunityObjectDTOBuilder AppendFeedback(IFeedback feedback)
        {
            // Passes null comments, so FeedbackDTOBuilder returns early from AppendComments and
            // the feedback ends up with no CommentsContainer at all, not an empty one.
            AppendFeedback(feedback, null, 0);
            return this;
        }

        public CommunityObjectDTOBuilder AppendWorkflow(WorkflowStatusHistory model)
        {
            // A null model throws here. Name falls back to the history row's own Name when Status
            // is missing or has no name; color and description are then null.
            result.WorkflowStatus = new WorkflowStatusDTO()
            {
                Id = model.WorkflowStatusHistoryId,
                Name = model.Status?.Name ?? model.Name,
                Color = model.Status?.ColorLightTheme,
                Description = model.Status?.Description,
            };
            return this;
        }

        public CommunityObjectDTOBuilder AppendLink(FeedbackWithLinkResult link, IEnumerable<CommonModels.Models.DataSources.SimpleDataSourceModel> dataSources)
        {
            // Each call replaces any earlier link. With a null link only IsUnknown is set;
            // otherwise the asset, parent and data-source parts are each added only when their id
            // is present.
            result.Link = new CommunityLinkDTO();
            if (link == null)
                BuildUnknownLink();
            else
            {
                BuildLinkAsset(link);
                BuildLinkParentAsset(link);
                BuildLinkDataSource(link, dataSources);
            }
            return this;
        }

        #region private methods
        private void BuildLinkAsset(FeedbackWithLinkResult link)
        {
            // Without an object id no asset is built and Link.Asset stays unset.
            if (!link.ObjectId.HasValue)
                return;
            var data = new BaseAssetModel()
            {
                DataSourceId = link.ContainerId,
                IconId = link.IconId,
                Id = link.ObjectId.Value,
                Name = link.Name,
                Title = link.Title,
                Type = link.ObjectType,
                SubType = link.Subtype,
                Status = link.Status,
                Source = link.Source,
            };
            result.Link.Asset = new SimpleAssetDTOBuilder()
                .SetBaseData(data)
                .Build();
        }

        private void BuildLinkParentAsset(FeedbackWithLinkResult link)
        {
            // The parent asset gets no icon id and uses the link's ContainerId as its data source;
            // GetValueOrDefault equals Value here because of this check.
            if (!link.ParentObjectId.HasValue)
                return;
            var data = new BaseAssetModel()
            {
                DataSourceId = link.ContainerId,
                Id = link.ParentObjectId.GetValueOrDefault(),
                Name = link.ParentName,
                Title = link.ParentTitle,
                Type = link.ParentType,
                SubType = link.ParentSubtype,
                Status = link.ParentStatus,
                Source = link.ParentSource,
            };
            result.Link.ParentAsset = new SimpleAssetDTOBuilder()
                .SetBaseData(data)
                .Build();
        }

        private void BuildLinkDataSource(FeedbackWithLinkResult link, IEnumerable<CommonModels.Models.DataSources.SimpleDataSourceModel> dataSources)
        {
            if (!link.ContainerId.HasValue)
                return;
            // When dataSources is null or holds no entry with the ContainerId, SetBaseData
            // receives null.
            var data = dataSources?.FirstOrDefault(dataSource => dataSource.Id == link.ContainerId);
            result.Link.DataSource = new SimpleDataSourceDTOBuilder()
                .SetBaseData(data)
                .Build();
        }

        private void BuildUnknownLink()
        {
            result.Link.IsUnknown = true;
        }
        #endregion
    }
}

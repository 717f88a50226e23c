/*
 * Builds the feedback part of a community item: comment text, rating and resolution state, plus
 * any given comments with a total count. Build makes a fresh result and runs Default before
 * AppendComments, and both write to the shared field.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using static Brivitro.Repository.Services.Features.Feedback.Enums.FeedbackTypeEnum;
using Brivitro.Repository.Services.Features.Users.Builders;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Feedback.Builders
{
    public class FeedbackDTOBuilder
    {
        private FeedbackDTO result;
        /// <summary>
        /// One comment builder is reused for every comment of every Build call.
        /// </summary>
        private readonly FeedbackCommentDTOBuilder commentsBuilder;

        public FeedbackDTOBuilder()
        {
            commentsBuilder = new FeedbackCommentDTOBuilder();
        }

        public FeedbackDTO Build(IFeedback feedback, IEnumerable<FeedbackCommentsResult> comments, int totalFeedbackComments)
        {
            result = new FeedbackDTO();
            Default(feedback)
                .AppendComments(comments, totalFeedbackComments);
            return result;
        }

        #region private methods
        private FeedbackDTOBuilder Default(IFeedback model)
        {
            result.Comment = model.Comment;
            result.Updated = model.LastModificationDate;
            result.Rating = model.Rating;
            result.Resolved = model.Resolved;
            // Resolution applies to warnings always, and to comments only once Resolved holds a
            // value; other types never get it. For example, a Comment with Resolved null gives
            // false, while a Warning with Resolved null gives true.
            bool resolutionAvailable = (StringToType(model.Type) == FeedbackType.Comment && model.Resolved != null) || StringToType(model.Type) == FeedbackType.Warning;
            // With resolution available, Resolved true makes the feedback openable and Resolved
            // false makes it closeable. Resolved null makes it neither, so a Warning with null
            // Resolved shows neither action.
            result.IsOpenable = model.Resolved == true && resolutionAvailable;
            result.IsCloseable = model.Resolved == false && resolutionAvailable;
            return this;
        }

        private FeedbackDTOBuilder AppendComments(IEnumerable<FeedbackCommentsResult> comments, int totalComments)
        {
            // Null comments leave CommentsContainer null, while an empty sequence still creates a
            // container with TotalCommentsCount and no comments.
            if (comments == null)
                return this;
            // TotalCommentsCount is stored as given and is not derived from how many comments
            // follow.
            result.CommentsContainer = new FeedbackCommentsDTOContainer()
            {
                TotalCommentsCount = totalComments,
            };
            // Comments are added in the order the sequence yields them.
            foreach (var comment in comments)
                result.CommentsContainer.Comments.Add(commentsBuilder.Build(comment));
            return this;
        }
        #endregion
    }
}

/*
 * Converts a feedback comment, from either a query result row or an entity, into the same
 * FeedbackCommentsDTO shape. The author is built through a UserDTOBuilder shared across calls.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.Repository.Services.Features.Users.Builders;

namespace Brivitro.Repository.Services.Features.Feedback.Builders
{
    public class FeedbackCommentDTOBuilder
    {
        /// <summary>
        /// Overwritten on each Build, so it holds only the latest comment.
        /// </summary>
        private FeedbackCommentsDTO result;

        private readonly UserDTOBuilder userBuilder;

        public FeedbackCommentDTOBuilder()
        {
            userBuilder = new UserDTOBuilder();
        }

        public FeedbackCommentsDTO Build(FeedbackCommentsResult comment)
        {
            // Both overloads set IsEditableByCurrentUser to true regardless of the comment's
            // author.
            this.result = new FeedbackCommentsDTO()
            {
                Comment = comment.Comment,
                CommentID = comment.CommentId,
                Created = comment.CreationDate,
                Updated = comment.LastModificationDate,
                FeedbackID = comment.FeedbackId,
                User = userBuilder.Build(comment.Login, comment.UserId, comment.Name),
                Action = comment.Action,
                IsEditableByCurrentUser = true,
            };
            return result;
        }

        /// <summary>
        /// Reads comment.User.Login and comment.User.Name, so the User navigation must be loaded or
        /// this throws NullReferenceException; the row overload takes them as flat fields.
        /// </summary>
        public FeedbackCommentsDTO Build(EntityFrameworkModel.Models.FeedbackComments comment)
        {
            this.result = new FeedbackCommentsDTO()
            {
                Comment = comment.Comment,
                CommentID = comment.CommentId,
                Created = comment.CreationDate,
                Updated = comment.LastModificationDate,
                FeedbackID = comment.FeedbackId,
                User = userBuilder.Build(comment.User.Login, comment.UserId, comment.User.Name),
                Action = comment.Action,
                IsEditableByCurrentUser = true,
            };
            return result;
        }
    }
}

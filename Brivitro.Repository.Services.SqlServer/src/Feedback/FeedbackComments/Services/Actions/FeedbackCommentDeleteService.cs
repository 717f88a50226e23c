/*
 * Deletes a feedback comment by id. The comment is looked up through the query service, and the
 * loaded entity is passed to the command service, which removes it and saves.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces.Queries;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Services;

using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services.Actions;

public class FeedbackCommentDeleteService : BaseService, IFeedbackCommentDeleteService
{
    private readonly IFeedbackCommentQueryService feedbackCommentQueryService;
    private readonly IFeedbackCommentCommandService feedbackCommentCommand;

    public FeedbackCommentDeleteService(
        RepositoryDbContext repositoryContext,
        IFeedbackCommentQueryService feedbackCommentQueryService,
        IFeedbackCommentCommandService feedbackCommentCommand
    )
        : base(repositoryContext)
    {
        this.feedbackCommentQueryService = feedbackCommentQueryService;
        this.feedbackCommentCommand = feedbackCommentCommand;
    }

    /// <summary>
    /// An unknown id returns quietly here, unlike UpdateFeedbackComment, which throws
    /// ObjectNotFoundException for a missing comment.
    /// </summary>
    public async Task Delete(int id)
    {
        var feedbackComment = await feedbackCommentQueryService.GetByIdAsync(id);

        if (feedbackComment == null)
        {
            return;
        }

        // Delete takes an entity rather than an id, so the lookup above must succeed before
        // anything is removed.
        await feedbackCommentCommand.Delete(feedbackComment);
    }
}

/*
 * Deletes a feedback record by id: it loads the record with its links and comments and passes it
 * to the command service, which removes all of them together.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Features.Feedback.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Feedback.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Actions;

public class FeedbackDeleteService : BaseService, IFeedbackDeleteService
{
    private readonly IFeedbackQueryService feedbackQueryService;
    private readonly IFeedbackCommandService feedbackCommands;

    public FeedbackDeleteService(
        RepositoryDbContext repositoryDbContext,
        IFeedbackQueryService feedbackQueryService,
        IFeedbackCommandService feedbackCommandService) :
        base(repositoryDbContext)
    {
        this.feedbackQueryService = feedbackQueryService;
        feedbackCommands = feedbackCommandService;
    }

    /// <summary>
    /// An id with no matching feedback returns quietly instead of throwing, so deleting the same id
    /// twice is harmless.
    /// </summary>
    public async Task Delete(int id)
    {
        // Links and comments are loaded here because the command service removes exactly the
        // collections it is given.
        var feedback = await feedbackQueryService.GetByIdWithLinksAndCommentsAsync(id);
        if (feedback is null)
        {
            return;
        }

        await feedbackCommands.Delete(feedback);
    }
}

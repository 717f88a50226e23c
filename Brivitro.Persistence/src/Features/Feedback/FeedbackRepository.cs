/*
 * Deletes the feedback attached to a set of objects of one type, along with that feedback's
 * comments and links, using bulk deletes that run directly in the database.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Feedback;

internal class FeedbackRepository : IFeedbackRepository
{
    private readonly CustomRepositoryContext customRepositoryContext;

    public FeedbackRepository(CustomRepositoryContext customRepositoryContext)
    {
        this.customRepositoryContext = customRepositoryContext;
    }

    public async Task DeleteFeedback(IEnumerable<int> objectIds, FeedbackObjectType feedbackObjectType, CancellationToken cancellationToken)
    {
        var typeString = FeedbackObjectTypeEnum.TypeToString(feedbackObjectType);

        // Feedback ids are collected first because the comments, links and feedback rows are all
        // deleted by feedback id.
        var links = await customRepositoryContext.FeedbackLinks
            .Where(link => link.ObjectType == typeString && objectIds.Contains(link.ObjectId))
            .Select(link => link.FeedbackId)
            .ToListAsync();
        // No linked feedback means nothing to delete, so the three delete statements are skipped.
        if (links.Count == 0)
        {
            return;
        }

        await customRepositoryContext.FeedbackComments.Where(comment => links.Contains(comment.FeedbackId))
            .ExecuteDeleteAsync(cancellationToken);

        // Removes every link of those feedback ids, including links to objects outside objectIds;
        // comments go first and feedback rows last, so referring rows are gone before their
        // parent.
        await customRepositoryContext.FeedbackLinks.Where(comment => links.Contains(comment.FeedbackId))
            .ExecuteDeleteAsync(cancellationToken);

        await customRepositoryContext.Feedback.Where(comment => links.Contains(comment.FeedbackId))
            .ExecuteDeleteAsync(cancellationToken);
    }
}

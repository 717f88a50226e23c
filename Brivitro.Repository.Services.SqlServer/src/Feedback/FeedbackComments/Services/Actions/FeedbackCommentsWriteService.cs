/*
 * Implements the combined comment-write interface by forwarding each call unchanged to the
 * matching create, update or delete service. It returns their tasks directly without awaiting
 * them.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.DTO;
using Brivitro.Repository.Services.Features.Feedback.FeedbackComments.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Services;

using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.FeedbackComments.Services.Actions;

public class FeedbackCommentsWriteService : BaseService, IFeedbackCommentsWriteService
{
    private readonly IFeedbackCommentCreateService createService;
    private readonly IFeedbackCommentUpdateService updateService;
    /// <summary>
    /// Held as IDeleteService although the constructor receives IFeedbackCommentDeleteService; only
    /// Delete(int) is called through it.
    /// </summary>
    private readonly IDeleteService deleteService;

    public FeedbackCommentsWriteService(
        RepositoryDbContext repositoryContext,
        IFeedbackCommentCreateService feedbackCommentCreateService,
        IFeedbackCommentUpdateService feedbackCommentUpdateService,
        IFeedbackCommentDeleteService feedbackCommentDeleteService
    )
        : base(repositoryContext)
    {
        createService = feedbackCommentCreateService;
        updateService = feedbackCommentUpdateService;
        deleteService = feedbackCommentDeleteService;
    }

    public Task<FeedbackCommentsDTO> CreateComment(FeedbackCommentCreateDTO input)
    {
        return createService.CreateComment(input);
    }

    public Task Delete(int id)
    {
        return deleteService.Delete(id);
    }

    public Task<FeedbackCommentsDTO> UpdateFeedbackComment(FeedbackCommentUpdateDTO updateModel)
    {
        return updateService.UpdateFeedbackComment(updateModel);
    }
}

/*
 * Groups feedback creation, editing and deletion behind one class by forwarding every call to the
 * matching injected service and returning its result unchanged. It adds no checks or state of its
 * own, so validation, saving and notification behaviour all come from the delegated services.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Actions;

public class FeedbackWriteService : BaseService, IFeedbackWriteService, IFeedbackCreateService, IFeedbackUpdateService, IDeleteService
{
    /// <summary>
    /// The delegates are fixed at construction and not null-checked, so a missing service shows up
    /// only when a method that uses it is called.
    /// </summary>
    private readonly IFeedbackCreateService createService;
    private readonly IFeedbackUpdateService updateService;
    private readonly IDeleteService deleteService;

    /// <summary>
    /// The delete service arrives as IFeedbackDeleteService but is stored and used through the
    /// general IDeleteService contract.
    /// </summary>
    public FeedbackWriteService(RepositoryDbContext repositoryContext, IFeedbackUpdateService feedbackUpdateService, IFeedbackCreateService feedbackCreateService, IFeedbackDeleteService feedbackDeleteService) : base(repositoryContext)
    {
        createService = feedbackCreateService;
        updateService = feedbackUpdateService;
        deleteService = feedbackDeleteService;
    }

    public async Task<CommunityObjectDTO> CreateFeedback(FeedbackCreateDTO input)
    {
        return await createService.CreateFeedback(input);
    }
    
    public async Task<CommunityObjectDTO> CreateFeedbackWithLink(FeedbackWithLinkedObjectCreateDTO input)
    {
        return await createService.CreateFeedbackWithLink(input);
    }

    public async Task<CommunityObjectDTO> UpdateFeedbackComment(FeedbackUpdateDTO updateModel)
    {
        return await updateService.UpdateFeedbackComment(updateModel);
    }

    public async Task<CommunityObjectDTO> UpdateFeedbackResolved(FeedbackUpdateDTO updateModel)
    {
        return await updateService.UpdateFeedbackResolved(updateModel);
    }

    public async Task<CommunityObjectDTO> UpdateRating(FeedbackUpdateDTO updateModel)
    {
        return await updateService.UpdateRating(updateModel);
    }
    
    public async Task<CommunityObjectDTO> ConvertFeedback(FeedbackConvertDTO convertModel)
    {
        return await updateService.ConvertFeedback(convertModel);
    }
    
    /// <summary>
    /// Whatever the delete service does for an unknown id is exactly what the caller sees.
    /// </summary>
    public async Task Delete(int id)
    {
        await deleteService.Delete(id);
    }
}

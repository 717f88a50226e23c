/*
 * Checks feedback deletion on the base permission attribute. The constructor sets idParam to
 * feedbackId, and the override passes that ID to the delete-permission service.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Api.Attributes.CommunityEditManage;

public class CommunityDeletePermissionAttribute : BasePermissionAttribute
{
    private readonly IRepositoryFeedbackDeletePermissionService repositoryFeedbackDeletePermissionService;

    public CommunityDeletePermissionAttribute(IRepositoryFeedbackDeletePermissionService repositoryFeedbackDeletePermissionService)
    {
        idParam = "feedbackId";
        this.repositoryFeedbackDeletePermissionService = repositoryFeedbackDeletePermissionService;
    }

    protected override async Task<bool> HasPermission(int id)
    {
        // No role action is passed, so the service alone decides who may delete.
        return await repositoryFeedbackDeletePermissionService.IsUserPermitted(id);
    }
}

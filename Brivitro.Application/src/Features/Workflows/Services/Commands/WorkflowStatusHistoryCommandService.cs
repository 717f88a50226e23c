using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Application.Features.Workflows.Services.Commands;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

/// <summary>
/// Service responsible for creating and managing workflow status history records.
/// </summary>
public class WorkflowStatusHistoryCommandService : IWorkflowStatusHistoryCommandService
{
    /// <summary>
    /// The repository database context.
    /// </summary>
    private readonly RepositoryDbContext repositoryDbContext;

    /// <summary>
    /// The service for accessing the current user context.
    /// </summary>
    private readonly IBaseCurrentUserService currentUserService;

    /// <summary>
    /// Initializes a new instance of the <see cref="WorkflowStatusHistoryCommandService"/> class.
    /// </summary>
    /// <param name="repositoryDbContext">The database context.</param>
    /// <param name="currentUserService">The current user service.</param>
    public WorkflowStatusHistoryCommandService(RepositoryDbContext repositoryDbContext, IBaseCurrentUserService currentUserService)
    {
        this.repositoryDbContext = repositoryDbContext;
        this.currentUserService = currentUserService;
    }

    /// <summary>
    /// Adds a new workflow status history record for the specified object and status, and saves changes.
    /// </summary>
    /// <param name="objectType">The type of the object.</param>
    /// <param name="objectId">The ID of the object.</param>
    /// <param name="status">The workflow status to record.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task Add(SharedObjectTypeEnum.ObjectType objectType, int objectId, WorkflowStatuses status)
    {
        // Saves everything tracked by the context, not just this history record.
        await Attach(objectType, objectId, status);
        await repositoryDbContext.SaveChangesAsync();
    }

    /// <summary>
    /// Attaches a new workflow status history record for the specified object and status to the context, but does not save changes.
    /// </summary>
    /// <param name="objectType">The type of the object.</param>
    /// <param name="objectId">The ID of the object.</param>
    /// <param name="status">The workflow status to record.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task Attach(SharedObjectTypeEnum.ObjectType objectType, int objectId, WorkflowStatuses status)
    {
        // The second argument is passed as true; the resulting TypeString is what the record
        // stores as its object type.
        var objectTypeSupport = ObjectTypeHandler.GetByStringObjectType(SharedObjectTypeEnum.TypeToString(objectType), true);
        // Name is copied from the status so the record keeps the name it had at the time of the
        // change.
        var statusHistoryRecord = new WorkflowStatusHistory
        {
            ObjectId = objectId,
            ObjectType = objectTypeSupport.TypeString,
            StatusId = status.WorkflowStatusId,
            Name = status.Name,
            CreatedBy = currentUserService?.Login,
            UsersNotified = true
        };
        // Only staged; callers batching several changes use Attach and save once, while Add saves
        // immediately.
        await repositoryDbContext.WorkflowStatusHistories.AddAsync(statusHistoryRecord);
    }
}

/*
 * Creates glossary entries and forwards type and parent changes to IEntryUpdateService. Create
 * validates the DTO and asks the mediator for the default workflow status of terms. It then
 * inserts the entry with that status and saves it. Finally it records the status in the workflow
 * history and registers a follower for the new entry. The history and follower calls both use
 * entry.TermId, so they come after the save.
 */
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.UseCases.GetDefaultWorkflowStatus;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services;

public class EntryWriteService : BaseService, IEntryWriteService
{
    private readonly IEntryValidationService glossaryEntryCreateValidationService;
    private readonly IEntryUpdateService entryUpdateService;
    private readonly IFollowingAttachService followingAttachService;
    private readonly IWorkflowStatusHistoryCommandService workflowStatusHistoryCommandService;
    private readonly IMediator mediator;

    public EntryWriteService(RepositoryDbContext repositoryContext, IEntryValidationService glossaryEntryCreateValidationService,
        IEntryUpdateService entryUpdateService, IFollowingAttachService followingAttachService, 
        IWorkflowStatusHistoryCommandService workflowStatusHistoryCommandService, IMediator mediator) : base(repositoryContext)
    {
        this.glossaryEntryCreateValidationService = glossaryEntryCreateValidationService;
        this.entryUpdateService = entryUpdateService;
        this.followingAttachService = followingAttachService;
        this.workflowStatusHistoryCommandService = workflowStatusHistoryCommandService;
        this.mediator = mediator;
    }

    public async Task<int> Create(GlossaryEntryCreateDTO glossaryEntryCreateDTO)
    {
        await glossaryEntryCreateValidationService.Validate(glossaryEntryCreateDTO);
        var status = await GetDefaultWorkflowStatus();
        var entry = new GlossaryTerms()
        {
            Title = glossaryEntryCreateDTO.Title,
            ParentId = glossaryEntryCreateDTO.ParentId,
            DatabaseId = glossaryEntryCreateDTO.GlossaryId,
            TypeId = glossaryEntryCreateDTO.TypeId,
            WorkflowStatusId = status.WorkflowStatusId
        };
        RepositoryContext.GlossaryTerms.Add(entry);
        // After this save, entry.TermId holds the stored key, which the two calls below and the
        // return value use.
        await RepositoryContext.SaveChangesAsync();

        // The same status object assigned to the entry is written to the history, so the entry and
        // its first history record agree.
        await workflowStatusHistoryCommandService.Add(SharedObjectTypeEnum.ObjectType.Term, entry.TermId, status);
        await followingAttachService.SaveFollower(FollowingObjectTypeEnum.FollowingObjectType.Glossary_Entry, entry.TermId);

        return entry.TermId;
    }

    public async Task UpdateType(int entryId, int typeId)
    {
        await entryUpdateService.UpdateType(entryId, typeId);
    }

    public async Task UpdateParent(int entryId, int? parentId, int glossaryId)
    {
        await entryUpdateService.UpdateParent(entryId, parentId, glossaryId);
    }

    /// <summary>
    /// Sends the query for the Term object type and returns the Value of its result. Create reads
    /// WorkflowStatusId from it.
    /// </summary>
    private async Task<WorkflowStatuses> GetDefaultWorkflowStatus()
    {
        return (await mediator.Send(new GetDefaultWorkflowStatusQuery()
        {
            ObjectType = SharedObjectTypeEnum.ObjectType.Term
        })).Value;
    }
}

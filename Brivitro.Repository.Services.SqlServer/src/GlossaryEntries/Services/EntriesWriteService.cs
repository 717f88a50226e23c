/*
 * Routes edits of a glossary term to the shared following-object write service, always passing the
 * term loaded from the database with its Type, and the object class "ENTRY". Each single update
 * looks the term up by id first and returns whatever the write service returns. AI descriptions
 * are applied one object at a time, and objects the user lacks documentation-edit permission on
 * are skipped without an error.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services;

public class EntriesWriteService : BaseService, IEntriesWriteService
{
    private readonly IFollowingDatabaseObjectWriteService writeService;
    private readonly IGlossaryEntriesPermissionService glossaryEntriesPermissionService;

    /// <summary>
    /// Passed as the object class on every write-service call made here.
    /// </summary>
    public string ObjectClass => "ENTRY";

    public EntriesWriteService(RepositoryDbContext repositoryContext,
        IFollowingDatabaseObjectWriteService followingDatabaseObjectWriteService, 
        IGlossaryEntriesPermissionService glossaryEntriesPermissionService) :
        base(repositoryContext)
    {
        this.writeService = followingDatabaseObjectWriteService;
        this.glossaryEntriesPermissionService = glossaryEntriesPermissionService;
    }

    public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
    {
        return await writeService.UpdateCustomField(id, fieldName, value, await GetObject(id), ObjectClass);
    }

    public async Task<string> UpdateDescription(int id, string description)
    {
        return await writeService.UpdateDescription(id, description, await GetObject(id), ObjectClass);
    }

    public async Task<string> UpdateTitle(int id, string title)
    {
        return await writeService.UpdateTitle(id, title, await GetObject(id), ObjectClass);
    }

    public async Task PutAiDescriptions(IEnumerable<AIDescriptionObject> objects, bool saveAsDescription, GeneratedByAIEngineDTO generatedByAIEngine)
    {
        foreach (var model in objects)
        {
            // Permission is checked per object id. In a batch of three where only the second is
            // editable, only the second is written and the loop carries on.
            if (await glossaryEntriesPermissionService.IsUserPermittedToSpecificActionsAsync(model.ObjectId, RoleActionType.RoleAction.DocumentationEdit))
            {
                // With saveAsDescription the AI text goes through the normal description update,
                // and generatedByAIEngine is then not passed on.
                if (saveAsDescription)
                {
                    await UpdateDescription(model.ObjectId, model.Value);
                }
                else
                {
                    // The term is loaded again for each object, the same way as in the other
                    // update methods.
                    await writeService.UpdateAiDescription(model.ObjectId, model.Value, await GetObject(model.ObjectId),
                        generatedByAIEngine, ObjectClass);
                }
            }
        }
    }

    protected async Task<GlossaryTerms> GetObject(int id)
    {
        // Type is included so the write service receives the term with its type loaded.
        // FirstOrDefaultAsync yields null when no term has this id.
        return await RepositoryContext.GlossaryTerms.Include(x => x.Type).FirstOrDefaultAsync(x => x.TermId == id);
    }
}

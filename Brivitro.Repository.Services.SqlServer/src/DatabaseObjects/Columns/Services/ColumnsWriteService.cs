/*
 * Applies documentation edits to columns: custom fields, description, title, name and AI-generated
 * descriptions. Each method first loads the column entity by id through GetObject. It then passes
 * the entity, with the COLUMN object class, to the following write service, or to the name write
 * service for names, and that service does the actual update. AI descriptions arrive in bulk but
 * are written one at a time, and only for columns that pass the documentation edit permission
 * check.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Persistence;
using MediatR;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services;

public class ColumnsWriteService : DatabaseObjectWriteService, IColumnsWriteService
{
    /// <summary>
    /// Passed with every delegated write so the shared write services know which kind of object
    /// they are updating.
    /// </summary>
    public string ObjectClass => "COLUMN";

    /// <summary>
    /// Declared as the general following interface but filled with the column-specific service
    /// given to the constructor.
    /// </summary>
    private readonly IFollowingDatabaseObjectWriteService writeService;
    private readonly NameWriteService nameWriteService;
    private readonly IColumnPermissionService columnPermissionService;

    public ColumnsWriteService(
        IMediator mediator,
        RepositoryDbContext repositoryContext,
        IFollowingColumnWriteService followingColumnWriteService,
        TitleWriteService titleWriteService,
        CustomFieldsWriteService customFieldsWriteService,
        NameWriteService nameWriteService,
        IColumnPermissionService columnPermissionService) : base (
        repositoryContext,
        titleWriteService,
        customFieldsWriteService,
        mediator)
    {
        writeService = followingColumnWriteService;
        this.nameWriteService = nameWriteService;
        this.columnPermissionService = columnPermissionService;
    }

    public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
    {
        // The column is loaded before the write call; if the id matches no column, a null entity
        // is passed on and the delegated service decides the outcome.
        return await writeService.UpdateCustomField(id, fieldName, value, await GetObject(id), ObjectClass);
    }

    public async Task<string> UpdateDescription(int id, string description)
    {
        return await writeService.UpdateDescription(id, description, await GetObject(id), ObjectClass);
    }

    public async Task PutAiDescriptions(IEnumerable<AIDescriptionObject> objects, bool saveAsDescription, GeneratedByAIEngineDTO generatedByAIEngine)
    {
        foreach (var model in objects)
        {
            // Columns that fail the check are skipped without an error or a count, so the caller
            // cannot tell which items were written.
            if (await columnPermissionService.IsUserPermittedToSpecificActionsAsync(model.ObjectId, RoleActionType.RoleAction.DocumentationEdit ))
            {
                // When saveAsDescription is true, the text is written as the normal description
                // and generatedByAIEngine is not used. Otherwise it is stored as AI text along
                // with the engine info.
                if (saveAsDescription)
                {
                    // Goes through UpdateDescription, so each item loads its column again inside
                    // that call.
                    await UpdateDescription(model.ObjectId, model.Value);
                }
                else
                {
                    await writeService.UpdateAiDescription(model.ObjectId, model.Value, await GetObject(model.ObjectId),
                        generatedByAIEngine, ObjectClass);
                }
            }
        }
    }

    public async Task<string> UpdateTitle(int id, string title)
    {
        return await writeService.UpdateTitle(id, title, await GetObject(id), ObjectClass);
    }

    public async Task<string> UpdateName(int id, string title)
    {
        // The argument order differs from the following write service: the entity comes first,
        // then the id.
        return await nameWriteService.UpdateName(await GetObject(id), id, title, ObjectClass);
    }

    protected Task<Brivitro.Repository.EntityFrameworkModel.Models.Columns> GetObject(int id)
    {
        // Returns null for an unknown id. No cancellation token is accepted, so these loads cannot
        // be cancelled.
        return RepositoryContext.Columns.FirstOrDefaultAsync(x => x.ColumnId == id);
    }
}

/*
 * Creates a glossary as a row of the Databases table and gives it default permissions. AddAsync
 * builds the entity from the DTO, saves it, asks the permissions write service to add default
 * container permissions, and returns the new DatabaseId. The order matters. The entity is built
 * without a DatabaseId, and the id passed to permissions and returned is read only after
 * SaveChangesAsync has stored the row.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Glossaries.DTO;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Glossaries.Services.Commands;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public class GlossariesCommandService : IGlossariesCommandService
{
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly IPermissionsWriteService permissionsWriteService;

    public GlossariesCommandService(RepositoryDbContext repositoryDbContext, IPermissionsWriteService permissionsWriteService)
    {
        this.repositoryDbContext = repositoryDbContext;
        this.permissionsWriteService = permissionsWriteService;
    }

    public async Task<int> AddAsync(GlossaryCreateDTO glossaryCreateDTO)
    {
        Databases glossary = CreateGlossaryObject(glossaryCreateDTO);

        await AddGlossaryToDatabaseAsync(glossary);
        await AddDefaultPermissionsToGlossaryAsync(glossary);
            
        return glossary.DatabaseId;
    }

    private static Databases CreateGlossaryObject(GlossaryCreateDTO glossaryCreateDTO)
    {
        // Name, Type, Host and Class all get the glossary type string. The query service in this
        // document selects glossaries by comparing Type with this same string.
        var objectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);
        return new Databases
        {
            Title = glossaryCreateDTO.Title,
            Name = objectType,
            Type = objectType,
            Host = objectType,
            Class = objectType,
            ParseSql = true
        };
    }

    private async Task AddGlossaryToDatabaseAsync(Databases glossary)
    {
        // The row is committed by its own SaveChangesAsync call, before and apart from the
        // permissions step that follows.
        this.repositoryDbContext.Add(glossary);
        await this.repositoryDbContext.SaveChangesAsync();
    }

    private Task AddDefaultPermissionsToGlossaryAsync(Databases glossary)
    {
        // Uses the id filled in by the save and the Glossary object type, so the default
        // permissions are attached to this new glossary as a container.
        return this.permissionsWriteService.AddDefaultPermissionToContainerAsync(glossary.DatabaseId, SharedObjectTypeEnum.ObjectType.Glossary);
    }
}

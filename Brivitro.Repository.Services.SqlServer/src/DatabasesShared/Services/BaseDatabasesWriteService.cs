/*
 * Applies edits to one class of Databases row, picked by the subclass through ObjectClass. Each
 * update loads the row by id and class through GetObject, then passes the row, id and class to the
 * following-object write service; renames go to the name write service instead. Subclasses must
 * set ObjectClass in their constructor, since every lookup and message uses it.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Services;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;
public abstract class BaseDatabasesWriteService : BaseWriteService, IBaseDatabasesWriteService
{
    private readonly IFollowingDatabaseObjectWriteService writeService;
    private readonly BaseNameWriteService nameWriteService;
    public string ObjectClass { get; protected set; }

    public BaseDatabasesWriteService(RepositoryDbContext repositoryContext, IFollowingDatabaseObjectWriteService followingDatabaseObjectWriteService, BaseNameWriteService baseNameWriteService)
        : base(repositoryContext)
    {
        writeService = followingDatabaseObjectWriteService;
        nameWriteService = baseNameWriteService;
    }

    public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
    {
        // GetObject may return null when no row of this class has the id; the row is passed on
        // unchanged.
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
    
    public async Task<string> UpdateName(int id, string title)
    {
        var objectToUpdate = await GetObject(id);
        // Runs before Type is read, because GetObject can return null.
        Validate(id, objectToUpdate, ObjectClass);
        // Exact, case-sensitive match: only MANUAL rows can be renamed, and any other type throws.
        if (!objectToUpdate.Type.Equals("MANUAL"))
            throw new NotSupportedException($"Name can not be update for {objectToUpdate.Type} {ObjectClass} ({id}).");

        await nameWriteService.UpdateName(objectToUpdate, title);
        return objectToUpdate.Name;
    }

    protected async Task<Databases> GetObject(int id)
    {
        // Filtering on class as well means an id that belongs to another class gives null rather
        // than the wrong row.
        return await RepositoryContext.Databases.FirstOrDefaultAsync(x => x.DatabaseId == id && x.Class.Equals(ObjectClass));
    }
}

/*
 * Changes the title, description or a custom field of one lookup value by loading its entity and
 * passing it, with this service's object-class string, to a shared following-object write service.
 * Each public update first awaits GetObject, then calls the matching writeService method with the
 * id, the new value, the loaded entity and ObjectClass, and returns that result unchanged.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Lookups.Services;

public class LookupValueWriteService : ILookupValueWriteService
{
    private readonly RepositoryDbContext repositoryContext;

    private readonly IFollowingDatabaseObjectWriteService writeService;

    public LookupValueWriteService(RepositoryDbContext repositoryContext, IFollowingDatabaseObjectWriteService writeService)
    {
        this.repositoryContext = repositoryContext;
        this.writeService = writeService;
    }

    /// <summary>
    /// Type tag passed with every write call, derived from the LookupValue object type.
    /// </summary>
    public string ObjectClass => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.LookupValue);

    public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
    {
        // GetObject is awaited first; if no row has ValueId equal to id, a null entity is passed
        // on as is.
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

    private Task<LookupsValues> GetObject(int id)
    {
        // Loads the parent Lookup navigation with the value, matching on ValueId and yielding null
        // when nothing matches.
        return repositoryContext.LookupsValues
            .Include(lv => lv.Lookup)
            .FirstOrDefaultAsync(lv => lv.ValueId == id);
    }
}

/*
 * Changes the title, description or a custom field of one lookup by loading it by LookupId and
 * delegating to the shared following-object write service. Each update awaits the entity first,
 * then passes the id, the new value, the entity and ObjectClass to the matching writeService
 * method and returns its result.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Lookups.Services;

public class LookupWriteService : ILookupWriteService
{
    private readonly IFollowingDatabaseObjectWriteService writeService;
    private readonly RepositoryDbContext repositoryContext;

    public LookupWriteService(IFollowingDatabaseObjectWriteService writeService, RepositoryDbContext repositoryContext)
    {
        this.writeService = writeService;
        this.repositoryContext = repositoryContext;
    }

    /// <summary>
    /// Type tag for lookups, distinct from the LookupValue tag, so the write service can tell the
    /// two kinds of object apart.
    /// </summary>
    public string ObjectClass => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);

    public async Task<string[]> UpdateCustomField(int id, string fieldName, string value)
    {
        // The entity is loaded before the write call; an unknown id yields null, which is
        // forwarded unchanged.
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

    /// <summary>
    /// Protected so derived services can reuse the loader; unlike the value loader, it includes no
    /// navigation properties.
    /// </summary>
    protected async Task<global::Brivitro.Repository.EntityFrameworkModel.Models.Lookups?> GetObject(int id)
    {
        return await repositoryContext.Lookups
            .FirstOrDefaultAsync(x => x.LookupId == id);
    }
}

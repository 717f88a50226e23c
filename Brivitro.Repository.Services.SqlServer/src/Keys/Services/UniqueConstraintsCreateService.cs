/*
 * Creates a key and its column links inside one database transaction and returns the key as a DTO.
 * Create opens the transaction and commits or rolls it back. CreateCommands saves the key before
 * adding columns, so the key's id is set by the time the links read it, and then saves again.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Keys;
using Brivitro.Repository.Services.Features.Keys.DTO;
using Brivitro.Repository.Services.Features.Keys.Extensions;
using Brivitro.Repository.Services.Features.Keys.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Keys.Services;

public class UniqueConstraintsCreateService: BaseService, IConstraintCreateService
{
    /// <summary>
    /// The column writer is built on this service's context, so its additions are saved by the same
    /// context and fall under the same transaction.
    /// </summary>
    private readonly UniqueConstraintColumnsWriteService keyColumnsWriteService;

    public UniqueConstraintsCreateService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
        keyColumnsWriteService = new UniqueConstraintColumnsWriteService(RepositoryContext);
    }


    public async Task<KeyDTO> Create(KeyCreateDTO createDTO)
    {
        // An exception from either save rolls back both the key and its columns and is then
        // rethrown to the caller.
        using var transaction = RepositoryContext.Database.BeginTransaction();
        try
        {
            var key = await CreateCommands(createDTO);
            transaction.Commit();
            return key.SelectDTO();
        }
        catch (Exception)
        {
            transaction.Rollback();
            throw;
        }
    }

    protected async Task<UniqueConstraints> CreateCommands(KeyCreateDTO createDTO)
    {
        var key = new UniqueConstraints();
        KeyMapper.MapKey(createDTO, key);
        RepositoryContext.UniqueConstraints.Add(key);
        // This first save must come before the column links are built, because they copy
        // key.UniqueConstraintId.
        await RepositoryContext.SaveChangesAsync();

        // A null Columns value creates a key without columns and skips the second save.
        if (createDTO.Columns != null)
        {
            keyColumnsWriteService.AddNewConstraintColumns(createDTO.Columns, key);
            await RepositoryContext.SaveChangesAsync();
        }

        return key;
    }
}

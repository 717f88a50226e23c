/*
 * Writes a new description onto one schema update record, found by id, and returns the description
 * as saved. Any failure while saving is rethrown as ObjectNotFoundException carrying the original
 * message.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Extensions;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.Commands;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Commands;

public class SchemaUpdateCommandsService : BaseService, ISchemaUpdateCommandsService
{
    public SchemaUpdateCommandsService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public async Task<string> UpdateDescription(int id, string description)
    {
        try
        {
            // The row is never read first: a stub holding only the key is attached and its
            // Description flagged as modified. The save then issues an update for that id alone,
            // so a missing row makes the save fail.
            var schemaUpdate = new SchemaUpdates { UpdateId = id };
            RepositoryContext.SchemaUpdates.Attach(schemaUpdate);
            MarkAsModified(schemaUpdate, x => x.Description);

            schemaUpdate.Description = description;
            await RepositoryContext.SaveChangesAsync();
            return schemaUpdate.Description;
        }
        catch (Exception ex)
        {
            // Every exception, not only a missing row, reaches callers as ObjectNotFoundException.
            throw new ObjectNotFoundException(ex.Message);
        }
    }
}

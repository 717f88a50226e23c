/*
 * Updates a classificator's description without loading the row: a stub entity carrying only the
 * id is attached, its three description properties are flagged as modified, and the description
 * write service is then handed the stub together with the new text. Any exception raised along the
 * way reaches the caller as ObjectNotFoundException.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Classification.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Classification.Services.Commands;

public class ClassificatorsCommandService : BaseService, IClassificatorsCommandService
{
    /// <summary>
    /// The constructor receives IDescriptionWriteService and stores it under this base interface
    /// type.
    /// </summary>
    private readonly IDescriptionBaseWriteService descriptionWriteService;

    public ClassificatorsCommandService(RepositoryDbContext repositoryContext,
        IDescriptionWriteService descriptionWriteService) : base(repositoryContext)
    {
        this.descriptionWriteService = descriptionWriteService;
    }

    public async Task PutDescription(int id, string description)
    {
        try
        {
            // Attaching a stub with only the key set puts it in the Unchanged state, so the
            // modified flags below limit an update to the three description columns.
            var entity = new Classificators { ClassificatorId = id };

            RepositoryContext.Classificators.Attach(entity);

            RepositoryContext.Entry(entity).Property(x => x.Description).IsModified = true;
            RepositoryContext.Entry(entity).Property(x => x.DescriptionPlain).IsModified = true;
            RepositoryContext.Entry(entity).Property(x => x.DescriptionSearch).IsModified = true;

            await descriptionWriteService.UpdateDescription(entity, description);
        }
        catch (Exception e)
        {
            // Every exception, including database or cancellation errors, becomes
            // ObjectNotFoundException carrying only the original message, without the original as
            // an inner exception.
            throw new ObjectNotFoundException(e.Message);
        }
    }
}

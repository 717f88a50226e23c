/*
 * Confirms that feedback exists, either by querying the database for an id or by checking an
 * object already loaded, and throws ObjectNotFoundException when it does not.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Validation;

public class FeedbackValidationService(RepositoryDbContext repositoryContext)
    : BaseService(repositoryContext), IValidationService
{
    /// <summary>
    /// Uses AnyAsync, so only existence is tested and no entity is loaded.
    /// </summary>
    public async Task<bool> Exists(int id)
    {
        return await RepositoryContext
            .Feedback
            .AnyAsync(x => x.FeedbackId == id);
    }

    public async Task Validate(int id)
    {
        bool exists = await Exists(id);
        if (!exists)
        {
            throw new ObjectNotFoundException($"Feedback with ID {id} does not exist.");
        }
    }

    /// <summary>
    /// Synchronous overload for callers that already tried to load the feedback; the id is used
    /// only in the error message.
    /// </summary>
    public void Validate(object objectToValidate, int id)
    {
        if (objectToValidate == null)
        {
            throw new ObjectNotFoundException($"Feedback with ID {id} does not exist.");
        }
    }
}

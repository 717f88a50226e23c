/*
 * Contract for deleting a given custom field entity, with the outcome reported as a Result;
 * callers must pass a cancellation token.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.CustomFields.Services;

public interface ICustomFieldDeleteService
{
    Task<Result> DeleteCustomField(Repository.EntityFrameworkModel.Models.CustomFields customField, CancellationToken cancellationToken);
}

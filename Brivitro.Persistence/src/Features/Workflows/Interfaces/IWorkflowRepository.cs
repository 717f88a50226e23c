/*
 * Adds two calls to the base workflow repository: a generic projection that takes no filter
 * argument, and a lookup by name that may yield null.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Workflows.Interfaces;

public interface IWorkflowRepository : Base.IRepository<Repository.EntityFrameworkModel.Models.Workflows>
{
    Task<IList<TResult>> ProjectToListAsync<TResult>(CancellationToken cancellationToken = default);
    Task<Repository.EntityFrameworkModel.Models.Workflows?> GetWorkflowByNameAsync(string name, CancellationToken cancellationToken = default);
}

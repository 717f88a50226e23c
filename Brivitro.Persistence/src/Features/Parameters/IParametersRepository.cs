/*
 * Offers an existence check and a fetch by id of a Parameters entity, named for also carrying its
 * procedure and database.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Parameters;

public interface IParametersRepository
{
    Task<bool> ExistsAsync(int id, CancellationToken cancellationToken = default);
    /// <summary>
    /// Fully qualified because the plain name Parameters resolves to the enclosing namespace.
    /// </summary>
    Task<Brivitro.Repository.EntityFrameworkModel.Models.Parameters> GetWithProcedureAndDatabaseByIdAsync(int id, CancellationToken cancellationToken = default);
}

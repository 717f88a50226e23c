/*
 * Adds two Parameters lookups by ParameterId on top of the generic repository: an existence check,
 * and a fetch that eager-loads the parameter's procedure and that procedure's database.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Parameters;

internal sealed class ParametersRepository(CustomRepositoryContext context)
    : Repository<Repository.EntityFrameworkModel.Models.Parameters>(context), IParametersRepository
{
    /// <summary>
    /// AnyAsync answers the check in the database without loading the row.
    /// </summary>
    public async Task<bool> ExistsAsync(int id, CancellationToken cancellationToken = default) =>
        await context.Parameters.AnyAsync(parameter => parameter.ParameterId == id, cancellationToken);

    /// <summary>
    /// Returns null when no row matches; the ThenInclude lambda receives the procedure, not the
    /// parameter.
    /// </summary>
    public async Task<Repository.EntityFrameworkModel.Models.Parameters?> GetWithProcedureAndDatabaseByIdAsync(
        int id,
        CancellationToken cancellationToken = default) =>
        await context.Parameters
            .Include(parameter => parameter.Procedure)
            .ThenInclude(parameter => parameter!.Database)
            .Where(parameter => parameter.ParameterId == id)
            .FirstOrDefaultAsync(cancellationToken);
}

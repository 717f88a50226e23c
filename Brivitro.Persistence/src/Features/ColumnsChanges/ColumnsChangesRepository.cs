/*
 * Counts change records for one column by filtering the context's ColumnsChanges set on ColumnId.
 * The count runs in the database, so no rows are loaded.
 */
using Brivitro.Persistence.Features.ColumnsChanges.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.ColumnsChanges;

internal class ColumnsChangesRepository : IColumnsChangesRepository
{
    private readonly CustomRepositoryContext customRepositoryContext;

    public ColumnsChangesRepository(CustomRepositoryContext customRepositoryContext)
    {
        this.customRepositoryContext = customRepositoryContext;
    }

    /// <summary>
    /// Returns zero when the column has no change rows or the id is unknown.
    /// </summary>
    public async Task<int> GetColumnsChangesCount(
        int columndId,
        CancellationToken cancellationToken = default)
        => await customRepositoryContext.ColumnsChanges
            .Where(change => change.ColumnId == columndId)
            .CountAsync(cancellationToken);
}

/*
 * Loads one Procedures row by its ProcedureId together with its related Database entity, on top of
 * the generic Repository base, which receives the same CustomRepositoryContext. The context is
 * also kept in a field so the query can reach the Procedures set and eager-load Database through
 * Include. FirstOrDefaultAsync yields null when no row has the given id.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.Procedures;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Procedures;

internal sealed class ProceduresRepository: Repository<Brivitro.Repository.EntityFrameworkModel.Models.Procedures>, IProceduresRepository
{
    private Brivitro.UserContext.Features.RepositoryConnection.CustomRepositoryContext customRepositoryContext;

    public ProceduresRepository(CustomRepositoryContext customRepositoryContext)
        : base(customRepositoryContext)
    {
        this.customRepositoryContext = customRepositoryContext;
    }
    public async Task<Repository.EntityFrameworkModel.Models.Procedures> GetWithDataSourceByIdAsync(int id, CancellationToken cancellationToken = default)
    {
        return await this.customRepositoryContext.Procedures.Include(p => p.Database).FirstOrDefaultAsync(p => p.ProcedureId == id, cancellationToken);
    }
}

/*
 * Builds glossary queries on top of BaseDatabaseQueryProvider, narrowing its Databases rows to
 * those whose Class equals glossaryObjectType. Both public methods run the inherited
 * GetBaseQueryAsync with FilterGlossariesByVisibility as the permission step. One returns the
 * entity query and the other projects it to TResult through AutoMapper.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Glossaries;

internal class GlossariesQueryProvider : BaseDatabaseQueryProvider, IGlossariesQueryProvider
{
    public GlossariesQueryProvider(
        CustomRepositoryContext customRepositoryContext,
        IMapper mapper,
        IBaseCurrentUserService currentUserService,
        IGlobalPermissionsRepository globalPermissionsRepository) : base(
        customRepositoryContext,
        mapper,
        currentUserService,
        globalPermissionsRepository)
    {
    }

    /// <summary>
    /// This Class filter separates glossaries from the other rows of the Databases table.
    /// </summary>
    protected override IQueryable<Databases> BaseQuery => customRepositoryContext.Databases
        .Where(database => database.Class == this.glossaryObjectType);

    public async Task<IQueryable<TResult>> GetProjectedBaseQueryWithAnyChildVisibilityFilterAsync<TResult>(
       Expression<Func<Databases, bool>> filterExpression = null,
       CancellationToken cancellationToken = default)
    {
        // GetBaseQueryAsync returns a task, so it is awaited before ProjectTo; the projection is
        // added to the deferred query and translated along with it.
        return (await GetBaseQueryAsync((query, globalPermissions) =>
            query.FilterGlossariesByVisibility(
                this.customRepositoryContext,
                this.currentUserService,
                globalPermissions), filterExpression, cancellationToken))
            .ProjectTo<TResult>(this.mapper.ConfigurationProvider);
    }

    /// <summary>
    /// Override that plugs FilterGlossariesByVisibility into the inherited pipeline; the projected
    /// method above uses the same filter.
    /// </summary>
    public override Task<IQueryable<Databases>> GetBaseQueryWithAnyChildVisibilityFilterAsync(
        Expression<Func<Databases, bool>> filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        return GetBaseQueryAsync((query, globalPermissions) => query.FilterGlossariesByVisibility(
                this.customRepositoryContext,
                this.currentUserService,
                globalPermissions), filterExpression, cancellationToken);
    }
}

/*
 * Builds queries over the Tables set for data sets. Each query is either raw or narrowed by the
 * documentation-view or documentation-edit permission rule, and can be projected with AutoMapper.
 * Public methods funnel into the private GetQuery, which applies the optional filter.
 * Permission-aware methods then go through the private GetBaseQueryAsync, which loads the current
 * user's global permissions and passes them, with the filtered query, to a permission lambda.
 * Queries come back unexecuted so repositories can add Sieve processing. Two further methods
 * return database ids, split by whether the database's class matches the glossary class string.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.CustomFields.Services;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Persistence.Features.DataSets;

internal class DataSetsQueryProvider : IDataSetsQueryProvider
{
    private readonly CustomRepositoryContext customRepositoryContext;
    private readonly IMapper mapper;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;

    public DataSetsQueryProvider(CustomRepositoryContext customRepositoryContext,
        IMapper mapper,
        IBaseCurrentUserService currentUserService,
        IGlobalPermissionsRepository globalPermissionsRepository)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.mapper = mapper;
        this.currentUserService = currentUserService;
        this.globalPermissionsRepository = globalPermissionsRepository;
    }

    /// <summary>
    /// Projection is added after the view permission filter, so AutoMapper's select only covers
    /// rows the user may view.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryAsync<TResult>(Expression<Func<Tables, bool>>? filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        return (await GetBaseQueryAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);
    }

    /// <summary>
    /// Works like the projected view query, but rows must pass the documentation-edit rule, which
    /// is a separate permission from view.
    /// </summary>
    public async Task<IQueryable<TResult>> GetProjectedBaseQueryByDocumentationEditAsync<TResult>(Expression<Func<Tables, bool>>? filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        return (await GetBaseQueryByDocumentationEditAsync(filterExpression, cancellationToken)).ProjectTo<TResult>(mapper.ConfigurationProvider);
    }

    public Task<IQueryable<Tables>> GetBaseQueryAsync(Expression<Func<Tables, bool>>? filterExpression = null, CancellationToken cancellationToken = default)
    {
        // The view filter is passed as a lambda so the shared private overload can supply the
        // permissions it fetches. The lambda captures the context and user service fields.
        return GetBaseQueryAsync((query, globalPermissions) => query.FilterByDocumentationView(customRepositoryContext, currentUserService, globalPermissions),
            filterExpression,
            cancellationToken);
    }

    /// <summary>
    /// Skips the permission lookup entirely and is synchronous, since nothing has to be awaited.
    /// Any row matching the filter is included.
    /// </summary>
    public IQueryable<TResult> GetBaseQueryWithoutPermissions<TResult>(Expression<Func<Tables, bool>>? filterExpression = null)
    {
        return GetQuery(filterExpression).ProjectTo<TResult>(mapper.ConfigurationProvider);
    }

    public IQueryable<Tables> GetBaseQueryWithoutPermissions(Expression<Func<Tables, bool>>? filterExpression = null)
    {
        return GetQuery(filterExpression);
    }

    /// <summary>
    /// A null filter returns the whole Tables set. The filter is applied before any permission
    /// rule, so both narrow the same query.
    /// </summary>
    private IQueryable<Tables> GetQuery(Expression<Func<Tables, bool>>? filterExpression = null)
    {
        IQueryable<Tables> baseQuery = customRepositoryContext.Tables;

        if (filterExpression is not null)
        {
            baseQuery = baseQuery.Where(filterExpression);
        }

        return baseQuery;
    }

    /// <summary>
    /// The permission lambda runs only after global permissions are awaited, which lets one method
    /// serve both the view rule and the edit rule.
    /// </summary>
    private async Task<IQueryable<Tables>> GetBaseQueryAsync(Func<IQueryable<Tables>, IPermissionsFull,
        IQueryable<Tables>> permissionFilterProvider, Expression<Func<Tables, bool>>? filterExpression = null, CancellationToken cancellationToken = default)
    {
        IQueryable<Tables> baseQuery = GetQuery(filterExpression);
        var globalPermissions = await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        return permissionFilterProvider(baseQuery, globalPermissions);
    }

    public async Task<IQueryable<Tables>> GetBaseQueryByDocumentationEditAsync(Expression<Func<Tables, bool>>? filterExpression = null,
        CancellationToken cancellationToken = default)
    {
        return await GetBaseQueryAsync((query, globalPermissions) =>
                query.FilterByDocumentationEdit(customRepositoryContext, currentUserService, globalPermissions),
            filterExpression,
            cancellationToken);
    }

    /// <summary>
    /// Excludes databases whose Class equals the glossary type string, applies the custom field
    /// filters, and returns only the ids. It queries the Databases set directly, with no permission
    /// filter.
    /// </summary>
    public Task<List<int>> GetDatabasesLinkedWithReportLikeObjectAsync(IList<CustomFieldFilter> filters, CancellationToken cancellationToken = default)
    {
        string glossaryClass = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);
        return customRepositoryContext.Databases.Where(database => database.Class != glossaryClass)
            .WhereCustomFields(filters).Select(database => database.DatabaseId).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Mirrors the previous method but keeps only databases of the glossary class.
    /// </summary>
    public Task<List<int>> GetGlossariesLinkedWithReportLikeObjectAsync(IList<CustomFieldFilter> filters, CancellationToken cancellationToken = default)
    {
        string glossaryClass = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);
        return customRepositoryContext.Databases.Where(database => database.Class == glossaryClass)
            .WhereCustomFields(filters).Select(database => database.DatabaseId).ToListAsync(cancellationToken);
    }
}

/*
 * Builds the permission-filtered queries over data sources. A base query leaves out glossary rows,
 * and two entry points hand the inherited GetBaseQueryAsync a filter lambda. Each lambda receives
 * the query and the current user's global permissions. One narrows the query by documentation
 * visibility of the data source or any of its children, the other by reporting visibility.
 */
using AutoMapper;
using Brivitro.Persistence.Features.Base;
using Brivitro.Persistence.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using System.Linq;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.DataSources
{
    internal class DataSourceQueryProvider : BaseDatabaseQueryProvider, IDataSourceQueryProvider
    {
        public DataSourceQueryProvider(CustomRepositoryContext customRepositoryContext, IMapper mapper, IBaseCurrentUserService currentUserService, Permissions.Interfaces.IGlobalPermissionsRepository globalPermissionsRepository)
		  : base(customRepositoryContext, mapper, currentUserService, globalPermissionsRepository)
        {
        }

        /// <summary>
        /// Glossary entries sit in the same Databases set, so they are dropped by Class before any
        /// permission filter is added.
        /// </summary>
        protected override IQueryable<Databases> BaseQuery => customRepositoryContext.Databases.Where(database => database.Class != glossaryObjectType);

        public override Task<IQueryable<Databases>> GetBaseQueryWithAnyChildVisibilityFilterAsync(Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default)
        {
            return GetBaseQueryAsync((query, globalPermissions) => query.FilterDatabaseBySelfOrAnyChildrenDocumentationView(customRepositoryContext, currentUserService, globalPermissions), filterExpression, cancellationToken);
        }

        /// <summary>
        /// Follows the same pattern as the method above but uses the reporting visibility filter;
        /// the optional filterExpression and the token are passed through unchanged.
        /// </summary>
        public Task<IQueryable<Databases>> GetBaseReportingQueryWithAnyChildVisibilityFilterAsync(Expression<Func<Databases, bool>>? filterExpression = null, CancellationToken cancellationToken = default)
        {
            return GetBaseQueryAsync((query, globalPermissions) => query.FilterReportingByVisibility(customRepositoryContext, currentUserService, globalPermissions), filterExpression, cancellationToken);
        }
    }
}

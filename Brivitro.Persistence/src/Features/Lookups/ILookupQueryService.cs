/*
 * Builds base queries over Lookups entities, one general and one for editable lookups. Each takes
 * a required filter and returns a composable IQueryable through a Task.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.Lookups
{
    public interface ILookupQueryService
    {
        /// <summary>
        /// Fully qualified because inside namespace Brivitro.Persistence.Features.Lookups the plain
        /// name Lookups resolves to that namespace, not the entity type.
        /// </summary>
        Task<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Lookups>> GetBaseLookupsQuery(
            Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, bool>> filterExpression,
            CancellationToken ct = default);

        Task<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Lookups>> GetBaseEditableLookupsQuery(
            Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Lookups, bool>> filterExpression,
            CancellationToken ct = default);
    }
}

/*
 * Builds area queries asynchronously, each narrowed by a filter expression the caller supplies;
 * callers can keep adding LINQ operators to the returned IQueryable before it runs.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Workflows.Interfaces;
using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;

public interface IAreaQueryProviderService
{
    Task<IQueryable<Areas>> GetBaseAreasQuery(
        System.Linq.Expressions.Expression<Func<Areas, bool>> filterExpression,
        CancellationToken ct = default);

    Task<IQueryable<Areas>> GetBaseEditableAreasQuery(
        System.Linq.Expressions.Expression<Func<Areas, bool>> filterExpression,
        CancellationToken ct = default);
}

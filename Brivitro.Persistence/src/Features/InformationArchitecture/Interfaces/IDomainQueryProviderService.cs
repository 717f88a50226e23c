/*
 * Builds base queries over Domains entities in three variants, named for plain, any-nested-area
 * and editable domain sets. Each takes a required filter expression and hands back an IQueryable
 * through a Task. Callers can therefore keep adding LINQ operators, and nothing runs until the
 * query is enumerated.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.InformationArchitecture.Interfaces;

public interface IDomainQueryProviderService
{
    /// <summary>
    /// The filter has no default, so callers must supply one even when they want no extra
    /// restriction.
    /// </summary>
    Task<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Domains>> GetBaseDomainsQuery(
        Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Domains, bool>> filterExpression,
        CancellationToken ct = default);

    Task<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Domains>> GetBaseDomainsFilterWithAnyNestedAreaQuery(
        Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Domains, bool>> filterExpression,
        CancellationToken ct = default);

    Task<IQueryable<Brivitro.Repository.EntityFrameworkModel.Models.Domains>> GetBaseEditableDomainsQuery(
        Expression<Func<Brivitro.Repository.EntityFrameworkModel.Models.Domains, bool>> filterExpression,
        CancellationToken ct = default);
}

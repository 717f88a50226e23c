/*
 * Extends the generic repository for Procedures entities with a fetch by id named for including
 * the data source.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Procedures;

/// <summary>
/// Fully qualified because the plain name Procedures resolves to the enclosing namespace.
/// </summary>
public interface IProceduresRepository : IRepository<Brivitro.Repository.EntityFrameworkModel.Models.Procedures>
{
    Task<Brivitro.Repository.EntityFrameworkModel.Models.Procedures> GetWithDataSourceByIdAsync(int id, CancellationToken cancellationToken = default);
}

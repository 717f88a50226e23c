using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq.Expressions;

namespace Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;

/// <summary>
/// The object and element lookups take batches of ids with a string class. The base query takes an
/// expression so EF Core can translate it to SQL, and it stays deferred until enumerated.
/// </summary>
public interface IGlossaryMappingsQueryService
{
    /// <summary>
    /// Retrieves a collection of <see cref="GlossaryMappings"/> asynchronously.
    /// </summary>
    /// <param name="objectIds">The list of object IDs.</param>
    /// <param name="objectClass">The class of the object.</param>
    /// <param name="ct">The cancellation token.</param>
    /// <returns>An enumerable collection of <see cref="GlossaryMappings"/>.</returns>
    Task<IEnumerable<GlossaryMappings>> GetObjectGlossaryMappingsAsync(
        IEnumerable<int> objectIds,
        string objectClass,
        CancellationToken ct = default);
    
    /// <summary>
    /// Retrieves a collection of <see cref="GlossaryMappings"/> asynchronously.
    /// </summary>
    /// <param name="elementIds">The list of object IDs.</param>
    /// <param name="objectClass">The class of the object.</param>
    /// <param name="ct">The cancellation token.</param>
    /// <returns>An enumerable collection of <see cref="GlossaryMappings"/>.</returns>
    Task<IEnumerable<GlossaryMappings>> GetElementGlossaryMappingsAsync(
        IEnumerable<int> elementIds,
        string objectClass,
        CancellationToken ct = default);
    
    /// <summary>
    /// Gets base glossary mappings query
    /// </summary>
    /// <param name="filterExpression">Filter expression which will be used in methods ( .Where( *filterExpression* ))</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>Base glossary mappings query</returns>
    Task<IQueryable<GlossaryMappings>> GetBaseGlossaryMappingsQuery(
        Expression<Func<GlossaryMappings, bool>> filterExpression,
        CancellationToken ct = default);
}

/*
 * Offers an existence check by glossary id and projections into a caller-chosen TResult, either of
 * one glossary or of a list, under the permission variants the names describe.
 */
namespace Brivitro.Persistence.Features.Glossaries;

public interface IGlossariesRepository
{
    Task<bool> ExistsAsync(int glossaryId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Nothing in the signature constrains TResult, so the caller picks the projection type.
    /// </summary>
    Task<TResult> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int glossaryId, CancellationToken cancellationToken = default);
    Task<IEnumerable<TResult>> ProjectToListWithoutPermissionsAsync<TResult>(CancellationToken cancellationToken = default);
    Task<IEnumerable<TResult>> ProjectToAnyChildVisibilityListAsync<TResult>(CancellationToken cancellationToken = default);
}

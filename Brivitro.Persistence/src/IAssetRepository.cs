/*
 * Declares asynchronous lookups that project one asset, chosen by id, into a type the caller
 * picks; both take an optional cancellation token.
 */
namespace Brivitro.Persistence;

public interface IAssetRepository
{
    public Task<TResult> ProjectToFirstOrDefaultAsync<TResult>(
        int assetId,
        CancellationToken cancellationToken = default);
    
    public Task<TResult> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(
        int assetId,
        CancellationToken cancellationToken = default);
}

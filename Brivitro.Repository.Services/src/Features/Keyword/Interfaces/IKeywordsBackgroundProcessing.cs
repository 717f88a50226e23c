/*
 * Synchronous start, stop and status check for background keyword processing.
 */
namespace Brivitro.Repository.Services.Features.Keyword.Interfaces
{
    public interface IKeywordsBackgroundProcessing
    {
        bool IsProcessing();
        void Start();
        void Stop();
    }
}

/*
 * Manages keyword data through GenerateData, Clear and Exists. Only Exists takes a cancellation
 * token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Keyword.Interfaces
{
    public interface IKeywordProcessingService
    {
        Task GenerateData();
        Task Clear();
        Task<bool> Exists(CancellationToken cancellationToken = default);
    }
}

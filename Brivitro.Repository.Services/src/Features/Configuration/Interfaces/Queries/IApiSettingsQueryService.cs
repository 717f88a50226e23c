/*
 * Reads API settings already mapped to an ApiSettingsDTO, unlike the sibling queries that return
 * raw Configuration entities.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries
{
    public interface IApiSettingsQueryService
    {
        Task<ApiSettingsDTO> GetApiSettings(CancellationToken ct);
    }
}

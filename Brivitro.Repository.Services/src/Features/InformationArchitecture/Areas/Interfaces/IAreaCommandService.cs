/*
 * Write side for areas: AddAsync takes an AreaCreateDTO and a cancellation token and returns an
 * int.
 */
using Brivitro.Repository.Services.Features.Areas.Models.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces
{
    public interface IAreaCommandService
    {
        Task<int> AddAsync(AreaCreateDTO areaCreateDTO, CancellationToken cancellationToken);
    }
}

/*
 * Write side for domains: AddAsync takes a DomainCreateDTO and a cancellation token and returns an
 * int.
 */
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces
{
    public interface IDomainCommandService
    {
        Task<int> AddAsync(DomainCreateDTO domainCreateDTO, CancellationToken cancellationToken);
    }
}

/*
 * Security settings facade that reads authentication settings in summary or detailed form and
 * saves a PostAuthenticationDTO together with a separate samlName string, with a cancellation
 * token on every call.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces;

public interface ISecuritySettingsService
{
    Task<AuthenticationDTO> GetAuthenticationSettings(CancellationToken cancellationToken);

    Task SaveSecuritySettings(PostAuthenticationDTO authenticationDTO, string samlName, CancellationToken cancellationToken);

    Task<Brivitro.Repository.Services.Features.Configuration.DTO.Authentication.DetailedAuthenticationDTO> GetDetailedAuthenticationSettings(CancellationToken cancellationToken);
}

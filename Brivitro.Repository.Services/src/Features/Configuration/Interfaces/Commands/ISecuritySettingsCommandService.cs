/*
 * Write contract that saves security settings, supplied as a PostAuthenticationDTO, asynchronously
 * with a cancellation token.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands
{
    public interface ISecuritySettingsCommandService
    {
        Task SaveSecuritySettings(PostAuthenticationDTO authentication, CancellationToken cancellationToken);
    }
}

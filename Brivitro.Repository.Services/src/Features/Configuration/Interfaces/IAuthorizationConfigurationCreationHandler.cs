/*
 * Synchronously turns a PostAuthenticationDTO into one Entity Framework Configuration entity, with
 * no task or cancellation token involved.
 */
using Brivitro.Repository.Services.Features.Configuration.DTO;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces
{
    public interface IAuthorizationConfigurationCreationHandler
    {
        Brivitro.Repository.EntityFrameworkModel.Models.Configuration CreateConfiguration(PostAuthenticationDTO authenticationDTO);
    }
}

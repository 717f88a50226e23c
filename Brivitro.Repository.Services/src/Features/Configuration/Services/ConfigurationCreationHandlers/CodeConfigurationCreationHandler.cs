/*
 * Produces the configuration record for the Code login option by passing a fixed key and the
 * request's Code section to ConfigurationHelper.CreateConfiguration. The result is returned
 * unchanged, and the handler holds no state.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using RepositoryEntityFrameworkModelConfiguration = Brivitro.Repository.EntityFrameworkModel.Models.Configuration;

namespace Brivitro.Repository.Services.Features.Configuration.Services.ConfigurationCreationHandlers
{
    /// <summary>
    /// Stores the Code option under "AUTHENTICATION_CODE". The key must match the one CodeToEnum
    /// reads back.
    /// </summary>
    public class CodeConfigurationCreationHandler : IAuthorizationConfigurationCreationHandler
    {
        public RepositoryEntityFrameworkModelConfiguration CreateConfiguration(PostAuthenticationDTO authenticationDTO)
        {
            // Nothing is validated here, so the Code section is forwarded even if it is null.
            return ConfigurationHelper.CreateConfiguration("AUTHENTICATION_CODE", authenticationDTO.Code);
        }
    }
}

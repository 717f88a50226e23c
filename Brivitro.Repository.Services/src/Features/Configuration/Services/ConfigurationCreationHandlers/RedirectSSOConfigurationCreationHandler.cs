/*
 * Turns the RedirectSSO flag of an authentication request into a configuration entry keyed
 * AUTHENTICATION_REDIRECT_SSO.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using RepositoryEntityFrameworkModelConfiguration = Brivitro.Repository.EntityFrameworkModel.Models.Configuration;

namespace Brivitro.Repository.Services.Features.Configuration.Services.ConfigurationCreationHandlers
{
    public class RedirectSSOConfigurationCreationHandler : IAuthorizationConfigurationCreationHandler
    {
        public RepositoryEntityFrameworkModelConfiguration CreateConfiguration(PostAuthenticationDTO authenticationDTO)
        {
            // Wraps the nullable RedirectSSO flag in the per-method flag shape and copies null
            // through unchanged; IsOptionDefault is set to false whatever the request holds.
            var redirectSSOAuthenticationDTO = new PostAuthenticationPropertiesDTO
            {
                IsOptionEnabled = authenticationDTO.RedirectSSO,
                IsOptionDefault = false
            };

            return ConfigurationHelper.CreateConfiguration("AUTHENTICATION_REDIRECT_SSO", redirectSSOAuthenticationDTO);
        }
    }
}

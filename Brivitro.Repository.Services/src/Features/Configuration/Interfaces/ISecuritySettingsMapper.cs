/*
 * Converts between authentication DTOs and Entity Framework Configuration entities in both
 * directions: a PostAuthenticationDTO expands into a sequence of entities, and a sequence of
 * entities folds back into a summary or a detailed authentication DTO. Two helpers build a login
 * method DTO, plain or OAuth2, from the entity sequence and a string key.
 */
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.DTO.Authentication;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Configuration.Interfaces
{
    public interface ISecuritySettingsMapper
    {
        IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> MapToConfigurations(PostAuthenticationDTO authenticationDTO);

        LoginMethodDTO CreateLoginMethodDTO(IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> configurations, string key);

        OAuth2LoginMethodDTO CreateOAuth2LoginMethodDTO(IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> configurations, string key);

        AuthenticationDTO MapToAuthenticationDTO(IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> configurations);

        DetailedAuthenticationDTO MapToDetailedAuthenticationDTO(IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Configuration> configurations);
    }
}

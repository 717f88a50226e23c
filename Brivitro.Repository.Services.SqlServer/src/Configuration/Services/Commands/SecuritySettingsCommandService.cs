/*
 * Saves authentication settings in two ways. One writes a single OAuth2 provider's client data as
 * a JSON configuration row, with the key chosen from the login method. The other maps the posted
 * authentication DTO to configuration rows through the injected mapper and merges them into a
 * fixed set of eight authentication keys. Unlike the shared settings routine, this merge only
 * updates and inserts: stored rows are never deleted here.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Configurations;
using Brivitro.Repository.Services.Features.Configuration.DTO;
using Brivitro.Repository.Services.Features.Configuration.DTO.Authentication;
using Brivitro.Repository.Services.Features.Configuration.DTO.Authentication.OAuth2;
using Brivitro.Repository.Services.Features.Configuration.Enums;
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;

namespace Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Commands;

using Configuration = Brivitro.Repository.EntityFrameworkModel.Models.Configuration;

public class SecuritySettingsCommandService : BaseService, ISecuritySettingsCommandService
{
    /// <summary>
    /// Turns the posted authentication DTO into configuration rows, and is used only by
    /// SaveSecuritySettings.
    /// </summary>
    private readonly ISecuritySettingsMapper securitySettingsMapper;

    public SecuritySettingsCommandService(RepositoryDbContext repositoryContext, ISecuritySettingsMapper securitySettingsMapper)
        : base(repositoryContext)
    {
        this.securitySettingsMapper = securitySettingsMapper;
    }

    public async Task SaveOAuth2Configuration(OAuth2ConfigurationDTO saveOAuth2Configuration, CancellationToken cancellationToken)
    {
        // Only Google and AzureAD map to a key, so any other login method throws before the
        // database is queried.
        var key = GetKeyByLoginMethodEnum(saveOAuth2Configuration.LoginMethod);
        Configuration? configuration = await RepositoryContext.Configuration
            .FirstOrDefaultAsync(c => c.Key.Equals(key), cancellationToken);

        // The client ID, client secret and enabled flag are serialized into the row's Value. A
        // null IsOptionEnabled becomes false.
        var configurationModelModel = new OAuth2Configuration
        {
            ClientId = saveOAuth2Configuration.ClientId,
            ClientSecret = saveOAuth2Configuration.ClientSecret,
            IsEnabled = saveOAuth2Configuration.IsOptionEnabled.GetValueOrDefault()
        };

        string json = JsonConvert.SerializeObject(configurationModelModel);


        // A new row is inserted when the key is absent. Otherwise the tracked row's JSON and
        // IsDefault are overwritten. In both cases a null IsOptionDefault becomes false.
        if (configuration is null)
        {
            RepositoryContext.Configuration.Add(new Configuration
            {
                Key = key,
                Value = json,
                IsDefault = saveOAuth2Configuration.IsOptionDefault.GetValueOrDefault()
            });
        }
        else
        {
            configuration.Value = json;
            configuration.IsDefault = saveOAuth2Configuration.IsOptionDefault.GetValueOrDefault();
        }

        await RepositoryContext.SaveChangesAsync(cancellationToken);
    }

    public async Task SaveSecuritySettings(PostAuthenticationDTO authentication, CancellationToken cancellationToken)
    {
        IEnumerable<Configuration> newConfigurations = securitySettingsMapper.MapToConfigurations(authentication);
        // The query reads only these eight keys. New configurations with other keys are still
        // inserted by AddingMissingConfigurations, because that step compares against this list
        // only.
        List<Configuration> existingConfigurations = await RepositoryContext.Configuration
            .Where(x =>
                x.Key.Equals("AUTHENTICATION_AD") ||
                x.Key.Equals("AUTHENTICATION_SSO") ||
                x.Key.Equals("AUTHENTICATION_SQL") ||
                x.Key.Equals("AUTHENTICATION_WINDOWS") ||
                x.Key.Equals("AUTHENTICATION_CODE") ||
                x.Key.Equals("AUTHENTICATION_GOOGLE") ||
                x.Key.Equals("AUTHENTICATION_AZURE_AD") ||
                x.Key.Equals("AUTHENTICATION_REDIRECT_SSO")
            ).ToListAsync();

        // Existing rows are updated before missing ones are added. Both steps work on the same
        // fetched list, and SaveChangesAsync commits them together.
        UpdateExistingConfigurations(newConfigurations, existingConfigurations);

        AddingMissingConfigurations(newConfigurations, existingConfigurations);

        await RepositoryContext.SaveChangesAsync(cancellationToken);
    }

    /// <summary>
    /// Inserts each new configuration whose key is not among the fetched rows. If the mapper yields
    /// the same key twice, both rows are added.
    /// </summary>
    private void AddingMissingConfigurations(IEnumerable<Configuration> newConfigurations, List<Configuration> existingConfigurations)
    {
        foreach (Configuration configuration in newConfigurations
            .Where(x => !existingConfigurations.Any(y => y.Key.Equals(x.Key))))
        {
            RepositoryContext.Configuration.Add(configuration);
        }
    }

    /// <summary>
    /// Each fetched row takes Value and IsDefault from the first new configuration with the same
    /// key. The lookup runs separately for each property.
    /// </summary>
    private static void UpdateExistingConfigurations(IEnumerable<Configuration> newConfigurations, List<Configuration> existingConfigurations)
    {
        foreach (Configuration configuration in existingConfigurations)
        {
            configuration.Value = newConfigurations.FirstOrDefault(x => x.Key.Equals(configuration.Key)).Value;
            configuration.IsDefault = newConfigurations.FirstOrDefault(x => x.Key.Equals(configuration.Key)).IsDefault;
        }
    }

    /// <summary>
    /// Maps an OAuth2 login method to its configuration key, and rejects every other enum value
    /// with an ArgumentException that includes the value.
    /// </summary>
    private static string GetKeyByLoginMethodEnum(LoginMethodEnum.Enum loginMethodEnum)
    {
        return loginMethodEnum switch
        {
            LoginMethodEnum.Enum.Google => "AUTHENTICATION_GOOGLE",
            LoginMethodEnum.Enum.AzureAD => "AUTHENTICATION_AZURE_AD",
            _ => throw new ArgumentException($"The value is invalid. Provided value: \"{loginMethodEnum}\".")
        };
    }
}

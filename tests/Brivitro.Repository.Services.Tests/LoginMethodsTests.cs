/*
 * Checks that SecuritySettingsMapper reports an OAuth2 login method as off, with no client id,
 * when its stored configuration value is null or empty. No authorization creation handlers are
 * supplied.
 */
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Tools;
using Xunit;
using ConfigurationRow = Brivitro.Repository.EntityFrameworkModel.Models.Configuration;

namespace Brivitro.Repository.Services.Tests;

public class LoginMethodsTests
{
    [Theory]
    [InlineData(null)]
    [InlineData("")]
    public void An_OAuth2_login_method_stored_without_a_value_is_reported_off(string value)
    {
        var rows = new[] { new ConfigurationRow { Key = "AUTHENTICATION_GOOGLE", Value = value, IsDefault = false } };

        var method = new SecuritySettingsMapper(Array.Empty<IAuthorizationConfigurationCreationHandler>())
            .CreateOAuth2LoginMethodDTO(rows, "AUTHENTICATION_GOOGLE");

        Assert.False(method.Value);
        Assert.Null(method.ClientId);
    }
}

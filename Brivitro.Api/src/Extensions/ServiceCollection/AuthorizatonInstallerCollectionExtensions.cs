/*
 * Sets up authentication for the API. JWT bearer is both the default authenticate scheme and the
 * default challenge scheme. SAML2 reads its identity-provider metadata while its options are being
 * built. OAuth2 has two alternative registrations, a real one and a demo one. Both OAuth2 methods
 * register the same four interfaces, so if both are called, the later registrations are the ones
 * resolved wherever a single service is injected.
 */
using Brivitro.Api.AppSettings;
using Brivitro.Api.Authorization.JWT;
using Brivitro.Api.Services;
using Brivitro.Api.Services.Interfaces;
using Brivitro.Api.Settings;
using Brivitro.Repository.Services.Features.OAuth2.Services;
using ITfoxtec.Identity.Saml2;
using ITfoxtec.Identity.Saml2.MvcCore.Configuration;
using ITfoxtec.Identity.Saml2.Schemas.Metadata;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class AuthorizatonInstallerCollectionExtensions
{
    public static void ConfigureJwt(this IServiceCollection services, IConfiguration configuration)
    {
        // The section name is the type name JwtAuthentication, so the settings must sit under that
        // key in configuration.
        IConfigurationSection configurationSection = configuration.GetSection(nameof(JwtAuthentication));
        services.Configure<JwtAuthentication>(configurationSection);
        services.AddAuthentication(options =>
        {
            options.DefaultAuthenticateScheme = JwtBearerDefaults.AuthenticationScheme;
            options.DefaultChallengeScheme = JwtBearerDefaults.AuthenticationScheme;
        })
        .AddJwtBearer(ConfigureDefaultSchema(configuration));
    }
    public static void ConfigureSaml(this IServiceCollection services, IConfiguration configuration)
    {
        services.Configure<Saml2Client>(configuration.GetSection("Saml2Client"));
        services.Configure<Saml2Configuration>(configuration.GetSection("Saml2"));
        // This Configure is registered after the binding from the Saml2 section, so it runs later,
        // and Issuer is already filled in when it is added to the allowed audiences.
        services.Configure<Saml2Configuration>(saml2Configuration =>
        {
            saml2Configuration.AllowedAudienceUris.Add(saml2Configuration.Issuer);
            var entityDescriptor = new EntityDescriptor();
            try
            {
                // The metadata is fetched from the URL in Saml2:IdPMetadata when the options are
                // built. The first single-sign-on service location becomes the destination, and
                // all of the identity provider's signing certificates are trusted for signature
                // validation.
                entityDescriptor.ReadIdPSsoDescriptorFromUrl(new Uri(configuration["Saml2:IdPMetadata"]));
                saml2Configuration.SingleSignOnDestination = entityDescriptor.IdPSsoDescriptor.SingleSignOnServices.First().Location;
                saml2Configuration.SignatureValidationCertificates.AddRange(entityDescriptor.IdPSsoDescriptor.SigningCertificates);
            }
            catch (Exception exc)
            {
                // Any failure, such as a missing URL, an unreachable host or an empty service
                // list, is rethrown as Saml2RequestException with the original exception kept as
                // the inner one.
                throw new Saml2RequestException("Can not configure IdPSsoDescriptor: " + exc.Message, exc);
            }
        });

        services.AddSaml2("/Auth/Login", false);
    }
    public static void ConfigureOAuth2(this IServiceCollection services)
    {
        services.AddScoped<IAzureADOAuth2Service, AzureADOAuth2Service>();
        services.AddScoped<IGoogleOAuth2Service, GoogleOAuth2Service>();
        services.AddScoped<IOAuth2Authenticator, OAuth2Authenticator>();
        services.AddScoped<Brivitro.Repository.Services.Features.OAuth2.Interfaces.IOAuth2ServiceFactory, Brivitro.Repository.Services.Features.OAuth2.Factories.OAuth2ServiceFactory>();
    }

    public static void ConfigureDemoOAuth2(this IServiceCollection services)
    {
        services.AddScoped<IAzureADOAuth2Service, DemoAzureADOAuth2Service>();
        services.AddScoped<IGoogleOAuth2Service, DemoGoogleOAuth2Service>();
        services.AddScoped<IOAuth2Authenticator, DemoOAuth2Authenticator>();
        services.AddScoped<Brivitro.Repository.Services.Features.OAuth2.Interfaces.IOAuth2ServiceFactory, Brivitro.Repository.Services.Features.OAuth2.Factories.OAuth2ServiceFactory>();
    }

    private static Action<JwtBearerOptions> ConfigureDefaultSchema(
        IConfiguration configuration) =>
            options =>
            {
                // HTTPS is not required for fetching metadata. SaveToken keeps the raw token in
                // the authentication properties, and IncludeErrorDetails adds the failure reason
                // to challenge responses.
                options.RequireHttpsMetadata = false;
                options.SaveToken = true;
                options.TokenValidationParameters = Tokens.GetTokenValidationParameters(configuration, true);
                options.IncludeErrorDetails = true;
            };
}

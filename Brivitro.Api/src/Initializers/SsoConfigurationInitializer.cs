using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Common.Errors;
using ITfoxtec.Identity.Saml2;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Api.Initializers;

/// <summary>
/// When SAML sign-in is configured ("Saml2:IdPMetadata"), builds the SAML configuration once, which reads the
/// identity provider's metadata, so that a wrong or unreachable IdP shows at the start instead of at the first
/// sign-in.
/// </summary>
public class SsoConfigurationInitializer : IInitializer
{
    private static int initialized;
    private readonly IConfiguration configuration;
    private readonly IOptions<Saml2Configuration> saml2Configuration;

    public SsoConfigurationInitializer(IConfiguration configuration, IOptions<Saml2Configuration> saml2Configuration)
    {
        this.configuration = configuration;
        this.saml2Configuration = saml2Configuration;
    }

    public string Description => "SAML identity provider metadata";

    public Task<bool> ShouldInitialize(CancellationToken cancellationToken = default)
    {
        bool configured = !string.IsNullOrWhiteSpace(configuration["Saml2:IdPMetadata"]);
        return Task.FromResult(configured && Volatile.Read(ref initialized) == 0);
    }

    public Task<Result> Initialize(CancellationToken cancellationToken = default)
    {
        try
        {
            // IOptions builds the configuration (and reads the metadata) on the first Value only.
            _ = saml2Configuration.Value;
            Interlocked.Exchange(ref initialized, 1);
            return Task.FromResult(Result.Success());
        }
        catch (Exception ex)
        {
            return Task.FromResult(Result.Failure(new ApplicationError("SSO_CONFIGURATION_ERROR", ex.Message)));
        }
    }
}

/*
 * Registers five health checks with ASP.NET Core's health check service, each under a fixed name
 * and one tag, so a health endpoint can pick a subset by tag. The framework builds each check type
 * when the checks run and takes its constructor dependencies from the container, so those services
 * must be registered in the container too.
 */
using Brivitro.HealthChecks.Checks.License;
using Brivitro.HealthChecks.Checks.SMTP;
using Brivitro.HealthChecks.Checks.SSL;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.HealthChecks;

public static class DependencyInjection
{
    public static IServiceCollection AddBrivitroHealthChecks(this IServiceCollection services,
        IConfiguration configuration)
    {
        var repositoryConnection = new DefaultConnection();
        configuration.GetSection(nameof(DefaultConnection)).Bind(repositoryConnection);

        services.AddHealthChecks()
            .AddCheck<Checks.Database.DatabaseConnectionCheck>(
                "database_connection_check",
                tags: ["database"])
            .AddCheck<Checks.Version.VersionHealthCheck>(
                "version_check",
                tags: ["version"])
            .AddCheck<LicenseHealthCheck>(
                "license_check",
                tags: ["license"])
            .AddCheck<SslCertificateHealthCheck>(
                "ssl_certificate_check",
                tags: ["ssl_certificate"])
            .AddCheck<SmtpHealthCheck>(
                "smtp_configuration_check",
                tags: ["smtp"]);

        return services;
    }
}

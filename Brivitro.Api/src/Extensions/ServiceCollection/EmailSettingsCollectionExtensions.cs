/*
 * Offers two alternative ways to register IEmailSettingsService. AddDatabaseEmailSettings backs it
 * with EmailSettingsService and also adds query and command services. AddFileEmailSettings uses
 * FileEmailSettingsService on its own.
 */
using Brivitro.Repository.Services.Features.Configuration.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Commands.Email;
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries.Email;
using Brivitro.Repository.Services.Features.Configuration.Services.Email;
using Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Commands.Email;
using Brivitro.Repository.Services.SqlServer.Features.Configuration.Services.Queries.Email;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class EmailSettingsCollectionExtensions
{
    public static void AddDatabaseEmailSettings(this IServiceCollection services)
    {
        services.AddScoped<IEmailSettingsService, EmailSettingsService>();
        services.AddScoped<IEmailSettingsQueryService, EmailSettingsQueryService>();
        services.AddScoped<IEmailSettingsCommandService, EmailSettingsCommandService>();
    }

    /// <summary>
    /// If both methods are called, the later registration wins when a single IEmailSettingsService
    /// is resolved. The database query and command services would still stay registered.
    /// </summary>
    public static void AddFileEmailSettings(this IServiceCollection services)
    {
        services.AddScoped<IEmailSettingsService, FileEmailSettingsService>();
    }
}

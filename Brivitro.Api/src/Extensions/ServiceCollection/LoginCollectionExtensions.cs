/*
 * Registers the login services: an access-code repository, generator, validator and service, plus
 * a login validator, all scoped to the request.
 */
using Brivitro.Repository.Services.Features.AccessCode.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.AccessCodes.Repository;
using Brivitro.Repository.Services.Features.AccessCode.Services;
using Microsoft.Extensions.DependencyInjection;
using Brivitro.Repository.Services.Features.Login.Interfaces;
using Brivitro.Repository.Services.Features.Login.Services;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class LoginCollectionExtensions
{
    public static void AddLogin(this IServiceCollection services)
    {
        services.AddScoped<ILoginAccessCodesRepository, LoginAccessCodesRepository>();
        // The general IAccessCodeGenerator interface is bound to the login generator, so any other
        // consumer of that interface in this container also receives LoginAccessCodeGenerator
        // unless a later registration replaces it.
        services.AddScoped<IAccessCodeGenerator, LoginAccessCodeGenerator>();
        services.AddScoped<ILoginAccessCodeValidator, LoginAccessCodeValidator>();
        services.AddScoped<ILoginAccessCodesService, LoginAccessCodesService>();

        services.AddScoped<ILoginValidator, LoginValidator>();
    }
}

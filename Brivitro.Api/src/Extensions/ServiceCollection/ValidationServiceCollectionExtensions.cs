/*
 * Registers the object validation factory and one validation service each for tables, reports,
 * procedures, databases, lookups, columns and glossary terms. Every registration is scoped, so one
 * request shares a single instance of each. Each interface is registered once, so resolving a
 * single instance returns exactly the implementation listed here.
 */
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Procedures.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Databases.Services;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Lookups.Services;
using Brivitro.Repository.Services.SqlServer.Features.ReportingObjects.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class ValidationServiceCollectionExtensions
{
    public static void AddValidations(
        this IServiceCollection services)
    {
        // The factory is scoped like the validators next to it. If any of them is a constructor
        // dependency, it resolves within the same request scope, without the captive-dependency
        // problem a singleton factory would cause.
        services.AddScoped<IObjectValidationServiceFactory, ObjectValidationServiceFactory>();
        services.AddScoped<ITablesValidationService, TablesValidationService>();
        services.AddScoped<IReportsValidationService, ReportsValidationService>();
        services.AddScoped<IProcedureValidationService, ProcedureValidationService>();
        services.AddScoped<IDatabasesValidationService, DatabasesValidationService>();
        services.AddScoped<ILookupsValidationService, LookupsValidationService>();
        services.AddScoped<IColumnsValidationService, ColumnsValidationService>();
        // The glossary-term validator comes from the GlossaryEntries validation namespace. It is
        // registered under ITermValidationService, so consumers must inject that interface name.
        services.AddScoped<ITermValidationService, TermValidationService>();
    }
}

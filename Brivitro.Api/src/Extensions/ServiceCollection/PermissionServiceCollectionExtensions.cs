/*
 * Registers the permission feature's query, write, read, validation and per-object permission
 * services with the dependency-injection container, so that consumers resolve them by the
 * interfaces on the left. Every registration is scoped, so one instance of each is shared within a
 * scope and separate scopes get separate instances. Call it once at startup, before the provider
 * is built; a second call adds duplicate entries.
 */
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Validation;
using Brivitro.Repository.Services.Features.Permissions.Services.Validation;
using Brivitro.Repository.Services.Features.Permissions.Tools;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Services;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Services.Queries;
using Brivitro.PermissionsRecalculator;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class PermissionServiceCollectionExtensions
{
    /// <summary>
    /// Returns void, so it cannot be chained. Each service type is registered once here, so the
    /// order of the lines does not affect which implementation is resolved.
    /// </summary>
    public static void AddPermission(this IServiceCollection services)
    {
        services.AddScoped<IPermissionsQueryService, PermissionsQueryService>();

        services.AddScoped<IGlobalSQLParametersProvider, GlobalSQLParametersProvider>();

        // Scoped services must not be injected into singletons, because the scoped instance would
        // then outlive its scope; with scope validation enabled, the provider rejects that at
        // resolution.
        services.AddScoped<IClassificationPermissionService, ClassificationPermissionService>();
        services.AddScoped<IColumnChangesPermissionSerivce, ColumnChangesPermissionSerivce>();
        services.AddScoped<IERDPermissionService, ERDPermissionService>();
        services.AddScoped<IFeedbackCommentWritePermissionService, FeedbackCommentWritePermissionService>();
        // Consumers must ask for IRepositoryFeedbackDeletePermissionService, because the interface
        // is the registered service type rather than the implementing class.
        services.AddScoped<IRepositoryFeedbackDeletePermissionService, FeedbackDeletePermissionService>();
        services.AddScoped<IFeedbackWritePermissionService, FeedbackWritePermissionService>();
        services.AddScoped<IFeedbackEditCommentPermissionService, FeedbackEditCommentPermissionService>();
        services.AddScoped<IKeysPermissionService, KeysPermissionService>();
        services.AddScoped<IParameterChangesPermissionService, ParameterChangesPermissionSerivce>();
        services.AddScoped<IProcedureChangesPermissionService, ProcedureChangesPermissionSerivce>();
        services.AddScoped<IDatabaseObjectRelationshipPermissionService, DatabaseObjectRelationshipPermissionService>();
        services.AddScoped<IGlossaryEntriesRelationshipPermissionService, GlossaryEntriesRelationshipPermissionService>();
        services.AddScoped<IEntryMappingPermissionService, EntryMappingPermissionService>();
        services.AddScoped<ITermGlossaryModificationPermissionService, TermGlossaryModificationPermissionService>();
        services.AddScoped<IReportChangesPermissionService, ReportChangesPermissionSerivce>();
        services.AddScoped<IPermissionService, PermissionService>();
        services.AddScoped<IPermissionAnyObjectService, PermissionAnyObjectService>();
        services.AddScoped<ISchemaUpdatePermissionService, SchemaUpdatePermissionService>();
        services.AddScoped<ITableChangesPermissionSerivce, TableChangesPermissionSerivce>();
        services.AddScoped<ITriggerChangesPermissionSerivce, TriggerChangesPermissionSerivce>();
        services.AddScoped<IPermissionsWriteService, PermissionsWriteService>();

        services.AddScoped<IPermissionValidationService, PermissionValidationService>();

        // Registered by concrete type with no interface, so consumers depend on these classes
        // directly.
        services.AddScoped<PermittedDataSourceMapper>();
        services.AddScoped<PermittedUserMapper>();
        services.AddScoped<IPermissionsReadService, PermissionsReadService>();
    }
}

/*
 * Registers the application layer in the dependency injection container. MediatR handlers come
 * from this assembly and get three pipeline behaviors. Validators and authorizers are also scanned
 * from this assembly. Permission services and feature services follow, all registered as scoped.
 * The file also declares the authorizer that gates the global lineage diagram query behind a
 * license.
 */
using Microsoft.Extensions.DependencyInjection;
using MediatR;
using FluentValidation;
using Brivitro.Application.Common.MediatorAuthorizer;
using System.Reflection;
using Brivitro.Application.Features.Dashboards.Interfaces;
using Brivitro.Application.Features.Dashboards.Services;
using Brivitro.Persistence.Features.CustomFields.Interfaces;
using Brivitro.Persistence.Features.CustomFields.Services;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue;
using Brivitro.Application.Features.Dashboards.Widgets.Queries.GetVisualization.Models;
using Brivitro.Application.Features.DataLineage.Services;
using Brivitro.Application.Features.DataLineage.Queries.GetGlobalLineageDiagram;
using Brivitro.Application.Features.StewardHub.Services;
using Brivitro.Application.Features.SystemEvents.Services;
using Brivitro.Application.Features.Badges.Services;
using Brivitro.Application.Features.Parser.Services.Interfaces;
using Brivitro.Application.Features.Parser.Services;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Features.Permissions.Services;
using Brivitro.Application.Features.Permissions.Services.Assets;
using Brivitro.Application.Common.Grid;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.Application
{
    public static class DependencyInjection
    {
        /// <summary>
        /// Extension method meant to be called once at startup. It returns the same collection so
        /// calls can be chained.
        /// </summary>
        public static IServiceCollection AddApplication(this IServiceCollection services)
        {
            services.AddMediatR(cfg => {
                // Scanning the executing assembly picks up the query handlers, including the
                // internal sealed ones in this project.
                cfg.RegisterServicesFromAssemblies([Assembly.GetExecutingAssembly()]);
                // MediatR nests open behaviors in registration order. A request is validated
                // first, then permission-checked, then logged around the handler. Reordering these
                // lines changes whether invalid or unauthorized requests reach later behaviors.
                cfg.AddBehavior(typeof(IPipelineBehavior<,>), typeof(Common.Behaviors.ValidationBehavior<,>), ServiceLifetime.Transient);
                cfg.AddBehavior(typeof(IPipelineBehavior<,>), typeof(Common.Behaviors.PermissionBehavior<,>), ServiceLifetime.Transient);
                cfg.AddBehavior(typeof(IPipelineBehavior<,>), typeof(Common.Behaviors.LoggingBehavior<,>), ServiceLifetime.Transient);
            });
            
            // Validators are scoped, so each request scope gets its own instances.
            services.AddValidatorsFromAssembly(Assembly.GetExecutingAssembly(), ServiceLifetime.Scoped);
            // Authorizers are discovered from the same assembly as handlers and validators.
            services.AddAuthorizersFromAssembly(Assembly.GetExecutingAssembly());

            AddPermissions(services);

            services.AddScoped<IDashboardsQueryService, DashboardsQueryService>();
            services.AddScoped<ICustomFieldsMapper, CustomFieldsMapper>();
            services.AddScoped<ICustomFieldValueValidatorFactory, CustomFieldValueValidatorFactory>();
            services.AddScoped<IWidgetConfigurationService, WidgetConfigurationService>();
            services.AddScoped<IDataLineageExternalDataSourceContextService, DataLineageExternalDataSourceContextService>();
            services.AddScoped<ISuggestionApprover, SuggestionApprover>();
            services.AddScoped<ISystemEventExecutionService, SystemEventExecutionService>();
            services.AddScoped<IBadgeLinksQueryService, BadgeLinksQueryService>();
            services.AddScoped<ISqlScriptParser, SqlScriptParser>();
            services.AddScoped<IGridDataService, GridDataService>();
            return services;
        }

        /// <summary>
        /// Groups the asset visibility calculators and the per-object-type permission services. All
        /// are scoped, so one instance is shared within a request scope.
        /// </summary>
        private static void AddPermissions(IServiceCollection services)
        {
            services.AddScoped<IAssetVisibilityCalculator, AssetVisibilityCalculator>();
            services.AddScoped<IAssetViewableCalculator, AssetViewableCalculator>();
            services.AddScoped<IObjectPermissionFactory, ObjectPermissionFactory>();
            services.AddScoped<IAreaPermissionService, AreaPermissionService>();
            services.AddScoped<IColumnPermissionService, ColumnPermissionService>();
            services.AddScoped<IDatabasePermissionService, DatabasePermissionService>();
            services.AddScoped<IDomainPermissionService, DomainPermissionService>();
            services.AddScoped<IGlossaryEntriesPermissionService, GlossaryEntriesPermissionService>();
            services.AddScoped<ILookupsPermissionService, LookupsPermissionService>();
            services.AddScoped<IParameterPermissionService, ParameterPermissionService>();
            services.AddScoped<IProcedureEntityPermissionService, ProcedureEntityPermissionService>();
            services.AddScoped<IReportPermissionService, ReportPermissionService>();
            services.AddScoped<ITableEntityPermissionService, TableEntityPermissionService>();
            services.AddScoped<ITriggersPermissionService, TriggersPermissionService>();
        }
    }
}

/// <summary>
/// Authorizes the global lineage diagram query only when the DataLineage functionality is licensed.
/// </summary>
internal class GetGlobalLineageDiagramQueryAuthorizer : PermissionAuthorizer<GetGlobalLineageDiagramQuery>
{
    public GetGlobalLineageDiagramQueryAuthorizer()
    {
        Require()
            .License(FunctionalityEnum.Functionality.DataLineage);
    }
}

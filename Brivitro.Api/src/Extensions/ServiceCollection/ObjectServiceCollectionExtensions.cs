/*
 * Registers service mappings for the catalog object, glossary, lookup, column, relationship, key,
 * parameter, domain, area and workflow features with the Microsoft dependency-injection service
 * collection. AddObject is the only public entry point. It adds a few shared write and
 * custom-field services itself, then calls the private Configure helpers in a fixed order. Each
 * helper only appends descriptors to the same IServiceCollection. Every mapping is scoped, with
 * one instance per service type per DI scope, except the workflow license semaphore, which is a
 * singleton. No call uses a try-add form, so repeated service types stack up, and the last one
 * added wins when a single instance is resolved.
 */
using Brivitro.AccountLicense.Interfaces;
using Brivitro.AccountLicense.Services;
using Brivitro.Application.Features.Workflows.Assets.Domains;
using Brivitro.Application.Features.Workflows.Assets.Lookups;
using Brivitro.Application.Features.Workflows.Assets.Services;
using Brivitro.Application.Features.Workflows.Assets.Terms;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Application.Features.Workflows.Interfaces;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Application.Features.Workflows.Services;
using Brivitro.Application.Features.Workflows.Services.Commands;
using Brivitro.Application.Features.Workflows.Services.Queries;
using Brivitro.Persistence.Features.InformationArchitecture.Interfaces;
using Brivitro.Persistence.Features.Lookups;
using Brivitro.Persistence.Features.Workflows.Areas;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Services.Queries;
using Brivitro.Repository.Services.Features.DatabaseObjects.Triggers.Interfaces;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.Dependencies.Interfaces;
using Brivitro.Repository.Services.Features.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces.Queries;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces.Queries;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Interfaces.Queries;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Services;
using Brivitro.Repository.Services.Features.GlossaryEntryType.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryTermType.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.Keys.Interfaces;
using Brivitro.Repository.Services.Features.LinkedAssets.Interfaces;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Repository.Services.Features.Parameters.Interfaces;
using Brivitro.Repository.Services.Features.Profiling.Interfaces;
using Brivitro.Repository.Services.Features.Relationships.Interfaces;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Features.Reportings.Interfaces;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Areas.Services;
using Brivitro.Repository.Services.SqlServer.Features.Areas.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.CustomFieldsDefinitions.Services;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Columns.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Parameters.Services;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Procedures.Services;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Tables.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.DatabaseObjects.Triggers.Services;
using Brivitro.Repository.Services.SqlServer.Features.Databases.Services;
using Brivitro.Repository.Services.SqlServer.Features.DatabasesShared.Services;
using Brivitro.Repository.Services.SqlServer.Features.Dependencies.Services;
using Brivitro.Repository.Services.SqlServer.Features.Domains.Services;
using Brivitro.Repository.Services.SqlServer.Features.Domains.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Glossaries.Services;
using Brivitro.Repository.Services.SqlServer.Features.Glossaries.Services.Commands;
using Brivitro.Repository.Services.SqlServer.Features.Glossaries.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Links;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntriesRelationships.Services;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntriesRelationships.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntriesRelationships.Services.Validation;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntryMapping.Services;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryEntryType.Services;
using Brivitro.Repository.Services.SqlServer.Features.GlossaryTermType.Services;
using Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Services;
using Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Services.Commands;
using Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Areas.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Domains.Services;
using Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Domains.Services.Commands;
using Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.Domains.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.InformationArchitecture.LinkedDomainArea.Services;
using Brivitro.Repository.Services.SqlServer.Features.Keys.Services;
using Brivitro.Repository.Services.SqlServer.Features.LinkedAssets.Services;
using Brivitro.Repository.Services.SqlServer.Features.LinkedAssets.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Lookups.Services;
using Brivitro.Repository.Services.SqlServer.Features.Lookups.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Parameters.Services;
using Brivitro.Repository.Services.SqlServer.Features.Profiling.Services;
using Brivitro.Repository.Services.SqlServer.Features.Relationships.Services;
using Brivitro.Repository.Services.SqlServer.Features.ReportingObjects.Services;
using Brivitro.Repository.Services.SqlServer.Features.ReportingObjects.Services.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Reportings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.Services.SqlServer.Services.WriteServices;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection;

/// <summary>
/// The class keeps no state of its own, so all of its effect lies in the descriptors it appends to
/// the caller's collection.
/// </summary>
public static class ObjectServiceCollectionExtensions
{
    /// <summary>
    /// Must run while the host is still building its service collection, before the provider is
    /// created, because a provider that is already built does not see descriptors added later.
    /// Calling it twice appends every descriptor a second time, which changes what IEnumerable
    /// resolutions return and which descriptor a single resolve picks.
    /// </summary>
    public static void AddObject(this IServiceCollection services)
    {
        // These shared services are added before the feature helpers. The container resolves
        // dependencies only when a service is requested, so the order here matters only where one
        // service type is added more than once.
        services.AddScoped<IDatabaseObjectWriteService, DatabaseObjectWriteService>();
        services.AddScoped<ICustomFieldsDefinitionsService, CustomFieldsDefinitionsService>();
        services.AddScoped<IPlainDescriptionWriteService, PlainDescriptionWriteService>();
        services.AddScoped<IDescriptionWriteService, DescriptionWriteService>();
        // IObjectCustomFields gets three implementations. Injecting
        // IEnumerable<IObjectCustomFields> yields all three in this order (tables, columns,
        // reports), while injecting a single IObjectCustomFields yields only the last one,
        // ReportsEntityService. Each of these classes is mapped again under its own interface
        // further down as a separate registration. Within one scope, for example, the
        // TablesEntityService created for IObjectCustomFields and the one created for
        // ITablesEntityService are different objects that share no instance state.
        services.AddScoped<IObjectCustomFields, TablesEntityService>();
        services.AddScoped<IObjectCustomFields, ColumnsService>();
        services.AddScoped<IObjectCustomFields, ReportsEntityService>();
        // The factory is scoped like the IObjectCustomFields mappings above, so it can take them
        // as constructor dependencies without holding a service past its scope.
        services.AddScoped<IObjectCustomFieldsServiceFactory, ObjectCustomFieldsServiceFactory>();
        services.AddScoped<ILinkedAssetsService, LinkedAssetsService>();
        services.AddScoped<IBaseAssetQueryService, BaseAssetQueryService>();
        services.AddScoped<ILinksValidationService, LinksValidationService>();
        // These four are registered by concrete class only, with no interface. Consumers must
        // request TitleWriteService, CustomFieldsWriteService, NameWriteService or
        // BaseNameWriteService by that exact type; asking for a base type or an interface they
        // implement will not resolve them.
        services.AddScoped<TitleWriteService>();
        services.AddScoped<CustomFieldsWriteService>();
        services.AddScoped<NameWriteService>();
        services.AddScoped<BaseNameWriteService>();

        // The helpers run in this sequence, and the sequence decides which mapping wins where a
        // service type is added twice. IColumnsWriteService appears in both
        // ConfigureCatalogObjectServices and ConfigureColumnServices, and the column helper runs
        // later, so its descriptor is the one a single resolve uses. Both currently map to
        // ColumnsWriteService, so reordering these calls changes nothing today, but editing only
        // one of the two mappings would.
        ConfigureGlossaryServices(services);
        ConfigureCatalogObjectServices(services);
        ConfigureReportCatalogObjectServices(services);
        ConfigureLookupServices(services);
        ConfigureColumnServices(services);
        ConfigureRelationshipServices(services);
        ConfigureKeyServices(services);
        ConfigureParameterServices(services);
        ConfigureDomainServices(services);
        ConfigureAreaServices(services);
        ConfigureWorkflowServices(services);
    }
    
    /// <summary>
    /// Report-side mappings. ReportsEntityService resolved as IReportsEntityService is a separate
    /// scoped instance from the one registered as IObjectCustomFields in AddObject.
    /// </summary>
    private static void ConfigureReportCatalogObjectServices(IServiceCollection services)
    {
        services.AddScoped<IReportsQueryService, ReportsQueryService>();
        services.AddScoped<IReportsEntityService, ReportsEntityService>();
        services.AddScoped<IReportingsService, ReportingService>();
        services.AddScoped<IReportingWriteService, ReportingWriteService>();
        services.AddScoped<IReportsWriteService, ReportsWriteService>();
    }
    
    /// <summary>
    /// Database, trigger, dependency, table and procedure mappings. This helper runs after
    /// ConfigureGlossaryServices and before ConfigureColumnServices, which matters only for the
    /// IColumnsWriteService mapping it shares with the column helper.
    /// </summary>
    private static void ConfigureCatalogObjectServices(IServiceCollection services)
    {
        services.AddScoped<IDatabasesService, DatabasesService>();
        services.AddScoped<IDatabasesDataProvider, DatabasesDataProvider>();
        services.AddScoped<ITriggersService, TriggersService>();
        services.AddScoped<IDependenciesService, DependenciesService>();
        services.AddScoped<IDatabasesWriteService, DatabasesWriteService>();
        services.AddScoped<ITablesQueryService, TablesQueryService>();
        // Second registration of TablesEntityService, this time as ITablesEntityService. A
        // consumer asking for this interface never receives the instance created for
        // IObjectCustomFields in the same scope.
        services.AddScoped<ITablesEntityService, TablesEntityService>();
        services.AddScoped<ITablesEntityWriteService, TablesEntityWriteService>();
        services.AddScoped<ITableStatisticsQueryService, TableStatisticsQueryService>();
        // IColumnsWriteService is added here and again in ConfigureColumnServices. Because that
        // helper runs later, its identical descriptor is the one used for single resolves. An
        // IEnumerable<IColumnsWriteService> receives two separate ColumnsWriteService instances.
        services.AddScoped<IColumnsWriteService, ColumnsWriteService>();
        services.AddScoped<ITriggerWriteService, TriggersWriteService>();
        services.AddScoped<IProceduresEntityService, ProceduresEntityService>();
        services.AddScoped<IProceduresEntityWriteService, ProceduresEntityWriteService>();
    }
    
    /// <summary>
    /// Parameter read, write and query mappings. Each interface has exactly one implementation
    /// here, so a single resolve is unambiguous.
    /// </summary>
    private static void ConfigureParameterServices(IServiceCollection services)
    {
        services.AddScoped<IParametersService, ParametersService>();
        services.AddScoped<IParameterWriteService, ParametersWriteService>();
        services.AddScoped<IParameterQueryService, ParameterQueryService>();
    }
    
    /// <summary>
    /// Each IConstraint* interface maps to a UniqueConstraints* class, and each has only this one
    /// registration. A resolve of the constraint write, create or update interface therefore always
    /// returns the unique-constraint implementation.
    /// </summary>
    private static void ConfigureKeyServices(IServiceCollection services)
    {
        services.AddScoped<IConstraintWriteService, UniqueConstraintsWriteService>();
        services.AddScoped<IKeysService, KeysService>();
        services.AddScoped<IConstraintCreateService, UniqueConstraintsCreateService>();
        services.AddScoped<IConstraintUpdateService, UniqueConstraintsUpdateService>();
        // Concrete-only registration, like the write services in AddObject; it resolves only when
        // requested as UniqueConstraintColumnsWriteService itself.
        services.AddScoped<UniqueConstraintColumnsWriteService>();
    }
    
    private static void ConfigureRelationshipServices(IServiceCollection services)
    {
        // BaseRelationshipsService is abstract; the column pairs and custom fields are the same in either direction.
        services.AddScoped<IRelationshipsBaseService, ReferencedObjectRelationshipsService>();
        // The write, create, update and column-write mappings are independent of the single
        // IRelationshipsBaseService mapping above, and each gets its own scoped instance per
        // scope.
        services.AddScoped<IRelationshipWriteService, RelationshipWriteService>();
        services.AddScoped<IRelationshipCreateService, RelationshipCreateService>();
        services.AddScoped<IRelationshipUpdateService, RelationshipUpdateService>();
        services.AddScoped<IRelationshipColumnsWriteService, RelationshipColumnsWriteService>();
    }

    /// <summary>
    /// Lookup and lookup-value mappings, split into read, write and query interfaces, each with one
    /// implementation.
    /// </summary>
    private static void ConfigureLookupServices(IServiceCollection services)
    {
        services.AddScoped<ILookupService, LookupService>();
        services.AddScoped<ILookupWriteService, LookupWriteService>();
        services.AddScoped<ILookupValueService, LookupValueService>();
        services.AddScoped<ILookupValueWriteService, LookupValueWriteService>();
        services.AddScoped<ILookupQueryService, LookupQueryService>();
    }

    private static void ConfigureColumnServices(IServiceCollection services)
    {
        // Second registration of ColumnsService, separate from its IObjectCustomFields
        // registration in AddObject. The two therefore produce distinct instances within a scope.
        services.AddScoped<IColumnsService, ColumnsService>();
        services.AddScoped<IColumnRelationshipsService, ColumnRelationshipsService>();
        services.AddScoped<IColumnsWriteService, ColumnsWriteService>();
        services.AddScoped<ITableColumnCheckerService, TableColumnCheckerService>();
        services.AddScoped<IColumnProfilingService, ColumnProfilingService>();
        services.AddScoped<IDisabledClassificatorsService, DisabledClassificatorsService>();
        services.AddScoped<IProfilingTopValuesService, ProfilingTopValuesService>();
    }

    /// <summary>
    /// Glossary, term type, entry, entry relationship and mapping registrations. This is the first
    /// helper AddObject calls, but that position has no effect on resolution, because none of its
    /// service types is registered anywhere else in this class.
    /// </summary>
    private static void ConfigureGlossaryServices(IServiceCollection services)
    {
        services.AddScoped<IGlossaryTermsQueryService, GlossaryTermsQueryService>();
        services.AddScoped<IGlossaryTermRelationshipsQueryService, GlossaryTermRelationshipsQueryService>();
        services.AddScoped<IGlossaryTermTypesRepository,GlossaryTermTypesRepository>();
        services.AddScoped<IGlossaryTermTypesService, GlossaryTermTypesService>();
        services.AddScoped<IGlossaryTermTypesServiceValidator,GlossaryTermTypesServiceValidator>();
        services.AddScoped<IEntriesWriteService, EntriesWriteService>();
        services.AddScoped<IEntryValidationService, EntryValidationService>();
        services.AddScoped<IEntryMappingWriteService, EntryMappingWriteService>();
        services.AddScoped<IEntryUpdateService, EntryUpdateService>();
        services.AddScoped<IEntryWriteService, EntryWriteService>();
        services.AddScoped<IEntryRelationshipWriteService, GlossaryEntriesRelationshipWriteService>();
        services.AddScoped<IEntryRelationshipQueryService, EntryRelationshipQueryService>();
        services.AddScoped<IEntryRelationshipTypeQueryService, EntryRelationshipTypeQueryService>();
        services.AddScoped<IEntryRelationshipValidationService, EntryRelationshipValidationService>();
        services.AddScoped<IGlossaryEntryRelationshipTypesService, GlossaryEntryRelationshipTypesService>();
        services.AddScoped<IGlossaryEntriesService,GlossaryEntriesService>();
        services.AddScoped<IGlossariesWriteService, GlossariesWriteService>();
        services.AddScoped<IGlossariesService, GlossariesService>();
        services.AddScoped<IGlossaryMappingsQueryService, GlossaryMappingsQueryService>();
        // GlossaryMappedEntriesService is the only concrete-only registration in this group, so it
        // must be requested by its class type.
        services.AddScoped<GlossaryMappedEntriesService>();
        services.AddScoped<ILinkedElementsToGlossaryEntriesService, LinkedElementsToGlossaryEntriesService>();
        services.AddScoped<IGlossariesQueryService, GlossariesQueryService>();
        services.AddScoped<IGlossariesCommandService, GlossariesCommandService>();
    }

    /// <summary>
    /// Domain mappings. IDomainQueryProviderService maps to a class named DomainQueryProvider, so
    /// the implementation name does not match the interface name the way the neighbouring
    /// registrations do.
    /// </summary>
    private static void ConfigureDomainServices(IServiceCollection services)
    {
        services.AddScoped<IDomainService, DomainService>();
        services.AddScoped<IDomainQueryProviderService, DomainQueryProvider>();
        services.AddScoped<IDomainLinkQueryProviderService, DomainLinkQueryProviderService>();
        services.AddScoped<IDomainQueryService, DomainQueryService>();
        services.AddScoped<IDomainCommandService, DomainCommandService>();
        services.AddScoped<IDomainWriteService, DomainWriteService>();
        services.AddScoped<IDomainNestedContainersService, DomainNestedContainersService>();
    }

    /// <summary>
    /// Area and linked-container mappings. Each interface has one implementation, so within a scope
    /// every consumer of, for example, IAreaValidatorService receives the same AreaValidatorService
    /// instance.
    /// </summary>
    private static void ConfigureAreaServices(IServiceCollection services)
    {
        services.AddScoped<IAreaService, AreaService>();
        services.AddScoped<IAreaWriteService, AreaWriteService>();
        services.AddScoped<IAreaQueryService, AreaQueryService>();
        services.AddScoped<IAreaCommandService, AreaCommandService>();
        services.AddScoped<IAreaValidatorService, AreaValidatorService>();
        services.AddScoped<IAreaNestedContainersService, AreaNestedContainersService>();
        services.AddScoped<ILinkedContainersService, LinkedContainersService>();
        services.AddScoped<ILinkedContainersQueryService, LinkedContainersQueryService>();
        services.AddScoped<IAreaLinkQueryProviderService, AreaLinkQueryProviderService>();
        services.AddScoped<IAreaQueryProviderService, AreaQueryProviderService>();
    }

    /// <summary>
    /// Workflow mappings. All are scoped except the license semaphore registered last.
    /// </summary>
    private static void ConfigureWorkflowServices(IServiceCollection services)
    {
        // IWorkflowSettingsService resolves to WorkflowSettingsQueryService, so here the interface
        // and implementation names do not follow the same pattern.
        services.AddScoped<IWorkflowSettingsService, WorkflowSettingsQueryService>();
        services.AddScoped<IWorkflowStatusQueryService, WorkflowStatusQueryService>();
        services.AddScoped<IWorkflowAvailableStatusQueryService, WorkflowAvailableStatusQueryService>();
        services.AddScoped<IWorkflowQueryProvider, WorkflowQueryProvider>();
        services.AddScoped<IWorkflowStatusesUpdateService, WorkflowStatusesUpdateService>();
        services.AddScoped<IWorkflowStatusCommandAssigningService, WorkflowStatusCommandAssigningService>();
        services.AddScoped<IWorkflowStatusNotificationCommandService, WorkflowStatusNotificationCommandService>();
        services.AddScoped<IWorkflowStatusHistoryNotificationCommandService, WorkflowStatusHistoryNotificationCommandService>();
        services.AddScoped<IWorkflowStatusHistoryCommandService, WorkflowStatusHistoryCommandService>();
        services.AddScoped<IWorkflowAssetsInStatusQueryService, WorkflowAssetsInStatusQueryService>();
        // The asset workflow factory is registered next to the terms, lookups, domains and areas
        // workflow query services. Its position before them does not matter, because dependencies
        // are resolved only when the factory is requested.
        services.AddScoped<IAssetWorkflowServiceFactory, AssetWorkflowServiceFactory>();
        services.AddScoped<ITermsWorkflowQueryService, TermsWorkflowQueryService>();
        services.AddScoped<ILookupsWorkflowQueryService, LookupsWorkflowQueryService>();
        services.AddScoped<IDomainsWorkflowQueryService, DomainsWorkflowQueryService>();
        services.AddScoped<IAreasWorkflowQueryService, AreasWorkflowQueryService>();
        services.AddScoped<IWorkflowRuleProcessor, WorkflowRuleProcessor>();
        services.AddScoped<IWorkflowAssetsAvailableForStatusQueryService, WorkflowAssetsAvailableForStatusQueryService>();
        services.AddScoped<IWorkflowStatusHistoryService, WorkflowStatusHistoryService>();
        services.AddScoped<IWorkflowStatusDeleteCommandService, WorkflowStatusDeleteCommandService>();
        // The license setter is scoped, so state in its own fields lasts only for one scope. The
        // semaphore below, by contrast, is one object shared by every scope.
        services.AddScoped<IWorkflowLicenseSetterService, WorkflowLicenseSetterService>();
        // The only singleton in this class: the provider creates it once and hands the same
        // instance to every scope and every consumer. A singleton must not take scoped services in
        // its constructor. With scope validation on, resolving such a dependency fails; without
        // it, the scoped service would live as long as the provider.
        services.AddSingleton<IWorkflowLicenseSetterSemaphore, WorkflowLicenseSetterSemaphore>();
    }
}

/*
 * Registers the API's permission attribute classes, plus four interface-to-implementation service
 * pairs, in the dependency injection container with a scoped lifetime. Each one is built once per
 * service scope and gets its constructor dependencies from the container. The public
 * AddPermissionAttributes method calls a series of private helpers, each adding one group of
 * related attribute types, and then registers the rest directly. The helpers share no state beyond
 * the IServiceCollection passed in. They must run before the service provider is built, because
 * descriptors added afterward are not seen by that provider.
 */
using Brivitro.Api.Attributes.AIDescriptionGeneratePermission;
using Brivitro.Api.Attributes.Admin;
using Brivitro.Api.Attributes.CommunityEditManage;
using Brivitro.Api.Attributes.CommunityView;
using Brivitro.Api.Attributes.DocumentationEditPermission;
using Brivitro.Api.Attributes.DocumentationEditPermission.Area;
using Brivitro.Api.Attributes.DocumentationEditPermission.Domain;
using Brivitro.Api.Attributes.DocumentationEditPermission.EntryMappings;
using Brivitro.Api.Attributes.DocumentationEditPermission.KeysRelationshipsManage;
using Brivitro.Api.Attributes.DocumentationEditPermission.Lookups;
using Brivitro.Api.Attributes.DocumentationEditPermission.Object;
using Brivitro.Api.Attributes.DocumentationEditPermission.SCT;
using Brivitro.Api.Attributes.DocumentationViewPermission;
using Brivitro.Api.Attributes.DocumentationViewPermission.Database;
using Brivitro.Api.Attributes.DocumentationViewPermission.DataLineage;
using Brivitro.Api.Attributes.DocumentationViewPermission.LineageView;
using Brivitro.Api.Attributes.DocumentationViewPermission.LookupValues;
using Brivitro.Api.Attributes.DocumentationViewPermission.Procedures;
using Brivitro.Api.Attributes.DocumentationViewPermission.ReportEntity;
using Brivitro.Api.Attributes.DocumentationViewPermission.TableEntity;
using Brivitro.Api.Attributes.HistoryView;
using Brivitro.Api.Attributes.ObjectVisibilities;
using Brivitro.Api.Attributes.Profiling;
using Brivitro.Api.Attributes.ScriptsViewPermission;
using Brivitro.Api.Attributes.SchemaChangesView;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Services;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection
{
    /// <summary>
    /// Static holder for one IServiceCollection extension; it has no fields, so calling it only
    /// appends service descriptors.
    /// </summary>
    public static class PermissionAttributeServiceCollectionExtensions
    {
        /// <summary>
        /// Called on the service collection at startup; it returns void, so it cannot be chained in
        /// a fluent registration sequence. Each AddScoped&lt;T&gt;() call adds a descriptor with T
        /// as both service and implementation type, so T is resolved by its concrete type and built
        /// through its public constructor. Calling this method twice appends every descriptor
        /// again, and a single-instance resolution then uses the last one added.
        /// </summary>
        public static void AddPermissionAttributes(this IServiceCollection services)
        {
            // No type is registered twice across this method and its helpers, so the order of
            // these helper calls and the direct registrations below does not change which
            // implementation any type resolves to.
            AddRepositoryAttributes(services);
            AddDatabaseAttributes(services);
            AddTableAttributes(services);
            AddLookupAttributes(services);
            AddColumnAttributes(services);
            AddTriggerAttributes(services);
            AddProcedureAttributes(services);
            AddReportAttributes(services);
            AddGlossaryAttributes(services);
            AddCommunityAttributes(services);
            AddDomainAttributes(services);
            AddAreaAttributes(services);
            AddProfilingAttributes(services);
            AddClassificationAttributes(services);
            AddRelationshipAttributes(services);
            AddObjectAttributes(services);
            AddDataLineageAttributes(services);

            // Attribute types not placed in a helper group are registered inline here. A new
            // permission attribute needs one line here or in a matching helper; otherwise the
            // container cannot resolve it.
            services.AddScoped<SchemaUpdatesViewAttribute>();
            services.AddScoped<TableSchemaUpdatesViewAttribute>();
            services.AddScoped<ReportSchemaUpdatesViewAttribute>();
            services.AddScoped<ProcedureSchemaUpdatesViewAttribute>();
            services.AddScoped<ColumnSchemaUpdatesViewAttribute>();
            services.AddScoped<TriggerSchemaUpdatesViewAttribute>();
            services.AddScoped<ParameterChangesViewAttribute>();
            services.AddScoped<SchemaUpdateDocumentationEditAttribute>();
            services.AddScoped<EntryRelationshipEditPermission>();
            services.AddScoped<EntryMappingEditPermissionAttribute>();
            services.AddScoped<LinkEntriesPermissionAttribute>();
            services.AddScoped<LinkObjectsPermissionAttribute>();
            services.AddScoped<ERDDocumentationViewPermissionAttribute>();
            services.AddScoped<DependencyViewAttribute>();
            services.AddScoped<ParametersPermissionEditAttribute>();
            services.AddScoped<RepositoryCommunityViewPermissionAttribute>();
            services.AddScoped<RepositoryCommunityViewPermissionForAnyObjectAttribute>();
            services.AddScoped<AdminAttribute>();
            services.AddScoped<AnyAdminAttribute>();
            services.AddScoped<BaseKeysManagePermissionAttribute>();
            services.AddScoped<KeyUpdatePermissionAttribute>();
            services.AddScoped<KeyCreatePermissionAttribute>();
            services.AddScoped<FollowingObjectDocumentationViewAttribute>();
            services.AddScoped<DocumentationViewPermissionAttribute>();
            services.AddScoped<HistoryViewPermissionAttribute>();

            // These four registrations map an interface to a concrete class from the SqlServer
            // permission services. A consumer asking for the interface receives that
            // implementation, created once per scope and shared by everything resolved in the same
            // scope.
            services.AddScoped<IEntryMappingAttibuteService, EntryMappingAttibuteService>();
            services.AddScoped<IAttributeRelationshipsService, AttributeRelationshipsService>();
            services.AddScoped<IGlossaryEntriesRelationshipAttributeService, GlossaryEntriesRelationshipAttributeService>();
            services.AddScoped<ITermGlossaryModificationAttributeService, TermGlossaryModificationAttributeService>();
            // These two attribute types are registered the same way as the concrete types above;
            // their place after the interface pairs has no effect on resolution.
            services.AddScoped<GenerateAIDescriptionPermissionAttribute>();
            services.AddScoped<HasAnyDocumentationViewAttribute>();
        }

        /// <summary>
        /// Adds the nine area-level attribute types; like every helper below, it only appends
        /// concrete-type scoped registrations to the collection it is given.
        /// </summary>
        private static void AddAreaAttributes(IServiceCollection services)
        {
            services.AddScoped<AreaViewPermissionAttribute>();
            services.AddScoped<AreaSchemaChangesViewAttribute>();
            services.AddScoped<AreaEditPermissionAttribute>();
            services.AddScoped<AreaCommunityViewPermissionAttribute>();
            services.AddScoped<AreaAdminRoleAttribute>();
            services.AddScoped<AreaAddPermissionAttribute>();
            services.AddScoped<AreaMarkObjectImportantPermissionAttribute>();
            services.AddScoped<AreaLinkObjectsPermissionAttribute>();
            services.AddScoped<AreaViewableAttribute>();
        }

        /// <summary>
        /// The base-named relationship type is registered in its own right, so it can be resolved
        /// directly by its own type alongside the create and update types.
        /// </summary>
        private static void AddRelationshipAttributes(IServiceCollection services)
        {
            services.AddScoped<RelationshipBasePermissionAttribute>();
            services.AddScoped<RelationshipCreatePermissionAttribute>();
            services.AddScoped<RelationshipUpdatePermissionAttribute>();
        }

        /// <summary>
        /// Besides the classification view attribute, this group registers
        /// RepositoryEditPermissionAttribute, a different type from
        /// RepositoryDocumentationEditPermissionAttribute added by AddRepositoryAttributes.
        /// </summary>
        private static void AddClassificationAttributes(IServiceCollection services)
        {
            services.AddScoped<ClassificationViewPermissionAttribute>();
            services.AddScoped<RepositoryEditPermissionAttribute>();
        }

        /// <summary>
        /// Adds the two profiling attribute types, one for accessibility and one for view
        /// permission.
        /// </summary>
        private static void AddProfilingAttributes(IServiceCollection services)
        {
            services.AddScoped<ProfilingAccessibilityAttribute>();
            services.AddScoped<ProfilingPermissionViewAttribute>();
        }


        /// <summary>
        /// Adds eight procedure attribute types covering entity view, sieve view, edit, community
        /// view, script view, schema changes, change view and change documentation edit.
        /// </summary>
        private static void AddProcedureAttributes(IServiceCollection services)
        {
            services.AddScoped<ProcedureEntityViewPermissionAttribute>();
            services.AddScoped<ProcedureEntitySieveViewPermissionAttribute>();
            services.AddScoped<ProcedureEntityEditPermissionAttribute>();
            services.AddScoped<ProcedureEntityCommunityViewPermissionAttribute>();
            services.AddScoped<ProcedureEntityScriptsViewPermissionAttribute>();
            services.AddScoped<ProcedureEntitySchemaChangesViewAttribute>();
            services.AddScoped<ProcedureChangesViewAttribute>();
            services.AddScoped<ProcedureChangeDocumentationEditAttribute>();
        }

        /// <summary>
        /// Adds seven trigger attribute types covering view, edit, script view, community view,
        /// schema changes, change view and change documentation edit.
        /// </summary>
        private static void AddTriggerAttributes(IServiceCollection services)
        {
            services.AddScoped<TriggerPermissionViewAttribute>();
            services.AddScoped<TriggerEditPermissionAttribute>();
            services.AddScoped<TriggerScriptViewPermissionAttribute>();
            services.AddScoped<TriggerCommunityViewPermissionAttribute>();
            services.AddScoped<TriggerSchemaChangesViewAttribute>();
            services.AddScoped<TriggerChangesViewAttribute>();
            services.AddScoped<TriggerChangeDocumentationEditAttribute>();
        }

        /// <summary>
        /// Adds eight table attribute types; TableEntitySchemaChangesViewAttribute here and
        /// TableSchemaUpdatesViewAttribute in AddPermissionAttributes are separate types, and both
        /// are registered.
        /// </summary>
        private static void AddTableAttributes(IServiceCollection services)
        {
            services.AddScoped<TableEntityPermissionViewAttribute>();
            services.AddScoped<TableEntityEditPermissionAttribute>();
            services.AddScoped<TableEntityCommunityViewPermissionAttribute>();
            services.AddScoped<TableChangeDocumentationEditAttribute>();
            services.AddScoped<TableEntityScriptsViewPermissionAttribute>();
            services.AddScoped<TableChangesViewAttribute>();
            services.AddScoped<TableEntitySchemaChangesViewAttribute>();
            services.AddScoped<TableEntitySieveViewPermissionViewAttribute>();
        }

        /// <summary>
        /// Adds six lookup attribute types, covering both the lookup itself and its values,
        /// including a sieve variant for lookup values.
        /// </summary>
        private static void AddLookupAttributes(IServiceCollection services)
        {
            services.AddScoped<LookupViewPermissionAttribute>();
            services.AddScoped<LookupEditPermissionAttribute>();
            services.AddScoped<LookupValuesPermissionViewAttribute>();
            services.AddScoped<LookupCommunityViewPermissionAttribute>();
            services.AddScoped<LookupValueEditPermissionAttribute>();
            services.AddScoped<LookupValuesSievePermissionViewAttribute>();
        }

        /// <summary>
        /// Adds eight glossary attribute types covering entry view, edit and create, target
        /// glossary edit, entry relationships, community view and any-object documentation view.
        /// </summary>
        private static void AddGlossaryAttributes(IServiceCollection services)
        {

            services.AddScoped<GlossaryEntryViewPermissionAttribute>();
            services.AddScoped<TargetGlossaryEditPermissionAttribute>();
            services.AddScoped<GlossaryViewableAttribute>();
            services.AddScoped<GlossaryEntriesRelationshipEditPermissionAttribute>();
            services.AddScoped<GlossaryEntryCreatePermissionAttribute>();
            services.AddScoped<GlossaryAnyObjectDocumentationViewPermissionAttribute>();
            services.AddScoped<GlossaryEntryEditPermissionAttribute>();
            services.AddScoped<GlossaryEntryCommunityViewPermissionAttribute>();
        }

        /// <summary>
        /// Adds six column attribute types; the column schema-updates attribute is registered
        /// separately in AddPermissionAttributes.
        /// </summary>
        private static void AddColumnAttributes(IServiceCollection services)
        {
            services.AddScoped<ColumnPermissionViewAttribute>();
            services.AddScoped<ColumnCommunityViewPermissionAttribute>();
            services.AddScoped<ColumnEditPermissionAttribute>();
            services.AddScoped<ColumnChangeDocumentationEditAttribute>();
            services.AddScoped<ColumnChangesViewAttribute>();
            services.AddScoped<ColumnSchemaChangesViewAttribute>();
        }

        /// <summary>
        /// Adds seven community attribute types; adding with and without a linked object are
        /// registered as two separate types.
        /// </summary>
        private static void AddCommunityAttributes(IServiceCollection services)
        {
            services.AddScoped<CommunityEditPermissionAttribute>();
            services.AddScoped<CommunityAddWithLinkedObjectAttribute>();
            services.AddScoped<CommunityAddWithoutLinkedObjectAttribute>();
            services.AddScoped<CommunityEditCommentPermissionAttribute>();
            services.AddScoped<CommunityAddCommentPermissionAttribute>();
            services.AddScoped<CommunityManagePermissionAttribute>();
            services.AddScoped<CommunityDeletePermissionAttribute>();
        }

        /// <summary>
        /// Adds eight report attribute types, including ParameterChangeDocumentationEditAttribute,
        /// a different type from ParameterChangesViewAttribute registered directly in
        /// AddPermissionAttributes.
        /// </summary>
        private static void AddReportAttributes(IServiceCollection services)
        {
            services.AddScoped<ReportsEditPermissionAttribute>();
            services.AddScoped<ReportsEntityPermissionViewAttribute>();
            services.AddScoped<ReportsEntitySieveViewPermissionAttribute>();
            services.AddScoped<ReportsSchemaChangesViewAttribute>();
            services.AddScoped<ReportCommunityViewPermissionAttribute>();
            services.AddScoped<ReportChangesViewAttribute>();
            services.AddScoped<ReportChangeDocumentationEditAttribute>();
            services.AddScoped<ParameterChangeDocumentationEditAttribute>();
        }

        /// <summary>
        /// Holds one repository-level attribute type and is the first helper
        /// AddPermissionAttributes calls.
        /// </summary>
        private static void AddRepositoryAttributes(IServiceCollection services)
        {
            services.AddScoped<RepositoryDocumentationEditPermissionAttribute>();
        }

        /// <summary>
        /// Adds eight database attribute types, including ReportingViewableAttribute, which is
        /// grouped here with the database viewable and admin role types.
        /// </summary>
        private static void AddDatabaseAttributes(IServiceCollection services)
        {
            services.AddScoped<DatabaseViewPermissionAttribute>();
            services.AddScoped<DatabaseSieveViewPermissionAttribute>();
            services.AddScoped<DatabaseViewableAttribute>();
            services.AddScoped<ReportingViewableAttribute>();
            services.AddScoped<DatabaseCommunityViewPermissionAttribute>();
            services.AddScoped<DatabaseEditPermissionAttribute>();
            services.AddScoped<DatabaseAdminRoleAttribute>();
            services.AddScoped<DatabaseSchemaChangesViewAttribute>();
        }

        /// <summary>
        /// Adds eight domain attribute types, matching the area group's view, community view,
        /// admin, schema changes, edit, link, mark-important and viewable types.
        /// </summary>
        private static void AddDomainAttributes(IServiceCollection services)
        {
            services.AddScoped<DomainViewPermissionAttribute>();
            services.AddScoped<DomainCommunityViewPermissionAttribute>();
            services.AddScoped<DomainAdminAttribute>();
            services.AddScoped<DomainSchemaChangesViewAttribute>();
            services.AddScoped<DomainEditPermissionAttribute>();
            services.AddScoped<DomainLinkObjectsPermissionAttribute>();
            services.AddScoped<DomainMarkObjectImportantPermissionAttribute>();
            services.AddScoped<DomainViewableAttribute>();
        }

        /// <summary>
        /// Adds the two object attribute types, one for linking containers and one for adding a
        /// container.
        /// </summary>
        private static void AddObjectAttributes(IServiceCollection services)
        {
            services.AddScoped<ObjectLinkContainersPermissionAttribute>();
            services.AddScoped<AddContainerPermissionAttribute>();
        }

        /// <summary>
        /// Adds three data lineage attribute types at general, object and element level; this is
        /// the last helper AddPermissionAttributes calls before its direct registrations.
        /// </summary>
        private static void AddDataLineageAttributes(IServiceCollection services)
        {
            services.AddScoped<DataLineageViewPermissionAttribute>();
            services.AddScoped<ObjectDataLineageViewPermissionAttribute>();
            services.AddScoped<ElementDataLineageViewPermissionAttribute>();
        }
    }
}

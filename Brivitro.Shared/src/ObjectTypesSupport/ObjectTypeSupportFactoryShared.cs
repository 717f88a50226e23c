/*
 * Maps a nullable object-type enum value to the support object describing that type. Each
 * recognised value gets its own concrete class, and one `new` instance is built per call. A null
 * value, or any value without a case, ends in a NotSupportedException. No instance is cached or
 * shared, unlike the registry lookup used by GetSharedSupport. Callers that need the same object
 * back on repeated calls should read ObjectTypesStrategy.ObjectTypes instead of calling this
 * factory.
 */
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;
using System;

namespace Brivitro.Shared.ObjectTypesSupport
{
    /// <summary>
    /// Stateless, so the factory can be called from any thread. The only outcomes are a new support
    /// object or an exception.
    /// </summary>
    public static class ObjectTypeSupportFactoryShared
    {
        /// <summary>
        /// Returns a fresh object on every call, so two calls for the same type give two distinct
        /// instances; comparing them by reference yields false. A new enum member needs a case
        /// added here, or requesting it throws.
        /// </summary>
        public static IObjectTypeSupportShared GetObjectTypeSupportShared(SharedObjectTypeEnum.ObjectType? objectType)
        {
            // A null argument skips the switch entirely and goes straight to the throw at the end,
            // so null is reported the same way as an unsupported value.
            if (objectType.HasValue)
            {
                // The switch tests the nullable value against constant cases and has no default
                // branch. An unmatched value leaves the switch without returning and reaches the
                // throw below.
                switch (objectType)
                {
                    case SharedObjectTypeEnum.ObjectType.Database:
                        return new DatabaseObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Function:
                        return new FunctionObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Procedure:
                        return new ProcedureObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Table:
                        return new TableObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.View:
                        return new ViewObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Structure:
                        return new StructureObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Column:
                        return new ColumnObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Module:
                        return new ModuleObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Area:
                        return new AreaObjectTypeSupportShared();
                    // The four folder values map to classes named without the underscore, for
                    // example Folder_Domains to FolderDomainsObjectTypeSupportShared.
                    case SharedObjectTypeEnum.ObjectType.Folder_Database:
                        return new FolderDatabaseObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Folder_Domains:
                        return new FolderDomainsObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Folder_Glossaries:
                        return new FolderGlossariesObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Folder_DataSources:
                        return new FolderDataSourcesObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Trigger:
                        return new TriggerObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Parameter:
                        return new ParameterObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Relation:
                        return new RelationObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Key:
                        return new KeyObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.ColumnPK:
                        return new ColumnPKObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.UnresolvedEntity:
                        return new UnresolvedEntityObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Dependency:
                        return new DependencyObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Script:
                        return new ScriptObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Schema:
                        return new SchemaObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Glossary:
                        return new GlossaryObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Term:
                        return new TermObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.TermRelationship:
                        return new TermRelationshipObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.DataLink:
                        return new DataLinkObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Erd:
                        return new ErdObjectTypeSupportShared();
                    // This is the one case whose class name ends in Base instead of Shared. It is
                    // still returned through the IObjectTypeSupportShared interface like the
                    // others.
                    case SharedObjectTypeEnum.ObjectType.Repository:
                        return new RepositoryObjectTypeSupportBase();
                    case SharedObjectTypeEnum.ObjectType.SqlQuery:
                        return new SqlQueryObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Report:
                        return new ReportObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Dataset:
                        return new DatasetObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Lookup:
                        return new LookupObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.LookupValue:
                        return new LookupValueObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Domain:
                        return new DomainObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.GraphNode:
                        return new GraphNodeObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.GraphEdge:
                        return new GraphEdgeObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.SearchIndex:
                        return new SearchIndexObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Cube:
                        return new CubeObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Dimension:
                        return new DimensionObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Entity:
                        return new EntityObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Topic:
                        return new TopicObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.DataType:
                        return new DataTypeObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Sequence:
                        return new SequenceObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.AppList:
                        return new AppListObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Form:
                        return new FormObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Source:
                        return new SourceObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Destination:
                        return new DestinationObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.SqlScript:
                        return new SqlScriptObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Package:
                        return new PackageObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.ETLProgram:
                        return new ETLProgramObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Program:
                        return new ProgramObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.API:
                        return new APIObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Job:
                        return new JobObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Dashboard:
                        return new DashboardObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Visualization:
                        return new VisualizationObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.LinkedSource:
                        return new LinkedSourceObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.ColumnDataFlow:
                        return new ColumnDataFlowObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.PortalDashboard:
                        return new PortalDashboardObjectTypeSupportShared();
                    // The enum name keeps the Portal prefix but the class drops it, so a search
                    // for the enum member name will not find this class. Dashboard and
                    // PortalDashboard above map to their own separate classes.
                    case SharedObjectTypeEnum.ObjectType.PortalDashboardVisualization:
                        return new DashboardVisualizationObjectTypeSupportShared();
                    // Same naming pattern as the case above: PortalDashboardDataset maps to
                    // DashboardDatasetObjectTypeSupportShared.
                    case SharedObjectTypeEnum.ObjectType.PortalDashboardDataset:
                        return new DashboardDatasetObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.DataChangeTracking:
                        return new DataChangeTrackingObjectTypeSupportShared();
                    case SharedObjectTypeEnum.ObjectType.Reporting:
                        return new ReportingObjectTypeSupportShared();
                }
            }

            // Reached for null and for any value with no case, including an integer cast to the
            // enum that matches no named member. The message does not include the offending value.
            throw new NotSupportedException("The selected object type is not supported.");
        }
    }
}

/*
 * Builds the web layer's registry, mapping each shared object-type enum value to an object that
 * describes that type. The constructor passes false to the base constructor and then fills
 * ObjectTypes through InitializeObjectTypesSupport, so the map is complete as soon as construction
 * ends. Most entries use classes without the Shared suffix; several of these, such as the cube,
 * dataset and dashboard ones, add interfaces like IFeedbackSupport, IDependencySupport,
 * IRelationshipSupport or IDynamicTreeNodeSupport. The rest register the shared classes directly.
 * Each of the 53 keys is added once.
 */
using Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport;

public class WebObjectTypesStrategy : DefaultObjectTypesStrategy
{
    /// <summary>
    /// The base constructor runs first and only then is the map filled, so a new instance needs no
    /// further call before use.
    /// </summary>
    public WebObjectTypesStrategy() : base(false)
    {
        InitializeObjectTypesSupport();
    }

    /// <summary>
    /// Adds one entry per object type; a second call would add the same 53 keys again, so it is run
    /// only once, from the constructor.
    /// </summary>
    public override void InitializeObjectTypesSupport()
    {
        // Each key gets its own new support instance, so no instance is shared between keys.
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Database, new DatabaseObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Function, new FunctionObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Procedure, new ProcedureObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Table, new TableObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.View, new ViewObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Structure, new StructureObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Column, new ColumnObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Trigger, new TriggerObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Parameter, new ParameterObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Glossary, new GlossaryObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Term, new TermObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.SqlQuery, new SqlQueryObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Report, new ReportObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Dataset, new DatasetObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Lookup, new LookupObjectTypeSupport());
        // From here through Schema, the shared classes are registered as they are, with no
        // web-side subclass, so each entry carries only what the shared layer gives it.
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.LookupValue, new LookupValueObjectTypeSupportShared());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Folder_Database, new FolderDatabaseObjectTypeSupportShared());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Relation, new RelationObjectTypeSupportShared());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Key, new KeyObjectTypeSupportShared());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.ColumnPK, new ColumnPKObjectTypeSupportShared());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.UnresolvedEntity, new UnresolvedEntityObjectTypeSupportShared());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Dependency, new DependencyObjectTypeSupportShared());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Script, new ScriptObjectTypeSupportShared());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Schema, new SchemaObjectTypeSupportShared());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.GraphNode, new GraphNodeObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.GraphEdge, new GraphEdgeObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.SearchIndex, new SearchIndexObjectTypeSupport());
        // Cube and, further down, DataType, AppList and DataChangeTracking use classes that set
        // dependency, relationship and tree positions.
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Cube, new CubeObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Dimension, new DimensionObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Entity, new EntityObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Topic, new TopicObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.DataType, new DataTypeObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Sequence, new SequenceObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.AppList, new AppListObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Form, new FormObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Source, new SourceObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Destination, new DestinationObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.SqlScript, new SqlScriptObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Package, new PackageObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.ETLProgram, new ETLProgramObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Program, new ProgramObjectTypeSupport());
        // The API class sets dependency and tree positions, both 55, but no relationship position.
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.API, new APIObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Job, new JobObjectTypeSupport());
        // The dashboard class adds a reporting-menu tree node at position 400 and no dependency
        // rank.
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Dashboard, new DashboardObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Visualization, new VisuzalizationObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Domain, new DomainObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Area, new AreaObjectTypeSupport());
        // The portal keys map to dashboard classes; the visualization and dataset ones drop the
        // Portal prefix in their class names and add no interfaces to their shared bases.
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.PortalDashboard, new PortalDashboardObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.PortalDashboardVisualization, new DashboardVisualizationObjectTypeSupport());
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.PortalDashboardDataset, new DashboardDatasetObjectTypeSupport());
        // This class uses 322 for all three positions and the fixed folder id DCTF.
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.DataChangeTracking, new DataChangeTrackingObjectTypeSupport());
        // Another shared class registered directly.
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.ColumnDataFlow, new ColumnDataFlowObjectTypeSupportShared());
        // The last entry; a new object type needs its own Add here, or ObjectTypes holds nothing
        // for it in this strategy.
        ObjectTypes.Add(SharedObjectTypeEnum.ObjectType.Reporting, new ReportingObjectTypeSupport());
    }
}

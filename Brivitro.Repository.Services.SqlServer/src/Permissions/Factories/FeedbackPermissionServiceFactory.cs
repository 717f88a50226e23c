/*
 * Chooses which permission service checks access for an object that feedback is attached to. Both
 * public overloads reduce their input to a FeedbackObjectType and pass it to GetService, which
 * matches it against fixed type groups and against the shared sets of types stored in the tables,
 * procedures and reports tables. The factory keeps no state beyond the injected services, so
 * repeated calls for the same type return the same service instance. A type that matches no arm
 * raises NotSupportedException.
 */
using System;
using System.Linq;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Factories;

/// <summary>
/// Picks the permission checker for the kind of object a feedback item is linked to.
/// </summary>
public class FeedbackPermissionServiceFactory
{
    /// <summary>
    /// Serves the Reporting, Database, Glossary and Source feedback types together; that arm is
    /// matched first, so these four types never reach the guarded arms.
    /// </summary>
    private readonly IDatabasePermissionService databasePermissionService;
    /// <summary>
    /// Returned for any feedback type whose handler maps to an object type stored in the tables
    /// table, and this check runs ahead of the explicit Column, Trigger and Lookup cases.
    /// </summary>
    private readonly ITableEntityPermissionService tableViewStructurePermissionService;
    /// <summary>
    /// Returned for types whose handler maps into the procedures-table set; it is checked right
    /// after the tables set, so a type found in both sets gets the table service.
    /// </summary>
    private readonly IProcedureEntityPermissionService procedureFunctionPermissionService;
    private readonly IGlossaryEntriesPermissionService glossaryEntriesPermissionService;
    private readonly IColumnPermissionService columnPermissionService;
    private readonly ITriggersPermissionService triggersPermissionService;
    /// <summary>
    /// Reached only through the reports-table guard, which is tried after the Column, Trigger and
    /// Lookup cases and before Domain and Area.
    /// </summary>
    private readonly IReportPermissionService reportPermissionService;
    private readonly ILookupsPermissionService lookupsPermissionService;
    private readonly IDomainPermissionService domainPermissionService;
    private readonly IAreaPermissionService areaPermissionService;

    public FeedbackPermissionServiceFactory(
        IDatabasePermissionService databasePermissionService,
        ITableEntityPermissionService tableViewStructurePermissionService,
        IProcedureEntityPermissionService procedureFunctionPermissionService,
        IGlossaryEntriesPermissionService glossaryEntriesPermissionService,
        IColumnPermissionService columnPermissionService,
        ITriggersPermissionService triggersPermissionService,
        IReportPermissionService reportPermissionService,
        ILookupsPermissionService lookupsPermissionService,
        IDomainPermissionService   domainPermissionService, IAreaPermissionService areaPermissionService)
    {
        this.databasePermissionService = databasePermissionService;
        this.tableViewStructurePermissionService = tableViewStructurePermissionService;
        this.procedureFunctionPermissionService = procedureFunctionPermissionService;
        this.glossaryEntriesPermissionService = glossaryEntriesPermissionService;
        this.columnPermissionService = columnPermissionService;
        this.triggersPermissionService = triggersPermissionService;
        this.reportPermissionService = reportPermissionService;
        this.lookupsPermissionService = lookupsPermissionService;
        this.domainPermissionService = domainPermissionService;
        this.areaPermissionService = areaPermissionService;
    }

    /// <summary>
    /// Entry point for a stored link row; once its type string is converted, resolution is
    /// identical to the enum overload.
    /// </summary>
    public IObjectPermissionService GetByLinkedObjectClass(FeedbackLinks linkedObject)
    {
        // The stored object type string is turned into the enum before the lookup.
        return GetService(FeedbackObjectTypeEnum.StringToType(linkedObject.ObjectType));
    }

    public IObjectPermissionService GetByLinkedObjectClass(FeedbackObjectType feedbackLinkedObjectClassEnum)
    {
        return GetService(feedbackLinkedObjectClassEnum);
    }

    /// <summary>
    /// A type with no registered handler skips all three guarded arms, so it can resolve only
    /// through an explicit case: Domain without a handler still gets the domain service, while a
    /// handler-less type outside the explicit cases throws.
    /// </summary>
    private IObjectPermissionService GetService(FeedbackObjectType type)
    {
        // Finds the type handler for this feedback type, if one exists; it is used only by the
        // guarded arms below.
        var objectTypeHandler = ObjectTypeHandler.GetAllFeedbackSupportedObjectTypes().FirstOrDefault(x => x.FeedbackObjectType == type);
        // Arms are tried in order, so the table, procedure and report guards take precedence over
        // any explicit case that follows them.
        return type switch
        {
            FeedbackObjectType.Reporting or FeedbackObjectType.Database or FeedbackObjectType.Glossary or 
                FeedbackObjectType.Source => databasePermissionService,
            _ when objectTypeHandler is
                    not null &&
                SharedObjectTypeEnum.GetTypesStoredInTablesTable().Contains(objectTypeHandler.ObjectType) => tableViewStructurePermissionService,
            _ when objectTypeHandler is
                    not null &&
                SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Contains(objectTypeHandler.ObjectType) => procedureFunctionPermissionService,
            FeedbackObjectType.Glossary_Entry => glossaryEntriesPermissionService,
            FeedbackObjectType.Column => columnPermissionService,
            FeedbackObjectType.Trigger => triggersPermissionService,
            FeedbackObjectType.Lookup => lookupsPermissionService,
            _ when objectTypeHandler is
                not null &&
                SharedObjectTypeEnum.GetTypesStoredInReportsTable().Contains(objectTypeHandler.ObjectType) => reportPermissionService,
            FeedbackObjectType.Domain => domainPermissionService,
            FeedbackObjectType.Area => areaPermissionService,
            _ => throw new NotSupportedException()
        };
    }
}

/*
 * Maps a followed-object type to the permission service that checks access to it. The constructor
 * keeps nine injected services, and Get tries them in a fixed order: the explicit Database,
 * Glossary and Reporting cases, then whether the matching registered following type's object type
 * is stored in the tables or procedures table, then Column and Glossary_Entry, then the reports
 * table, and last Lookup, Domain and Area. A type that passes none of these tests gets null.
 */
using System.Linq;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Factories;

public class FollowingObjectPermissionServiceFactory
{
    /// <summary>
    /// Each field holds one injected service that Get returns unchanged, and nothing reassigns them
    /// after the constructor.
    /// </summary>
    private readonly IDatabasePermissionService databasePermissionService;
    private readonly ITableEntityPermissionService tableViewStructurePermissionService;
    private readonly IProcedureEntityPermissionService procedureFunctionPermissionService;
    private readonly IGlossaryEntriesPermissionService glossaryEntriesPermissionService;
    private readonly IColumnPermissionService columnPermissionService;
    private readonly IReportPermissionService reportPermissionService;
    private readonly ILookupsPermissionService lookupsPermissionService;
    private readonly IDomainPermissionService domainPermissionService;
    private readonly IAreaPermissionService areaPermissionService;
    
    public FollowingObjectPermissionServiceFactory(IDatabasePermissionService databasePermissionService, ITableEntityPermissionService tableViewStructurePermissionService, IProcedureEntityPermissionService procedureFunctionPermissionService, IGlossaryEntriesPermissionService glossaryEntriesPermissionService, IColumnPermissionService columnPermissionService, IReportPermissionService reportPermissionService, ILookupsPermissionService lookupsPermissionService, IDomainPermissionService domainPermissionService, IAreaPermissionService areaPermissionService)
    {
        this.databasePermissionService = databasePermissionService;
        this.tableViewStructurePermissionService = tableViewStructurePermissionService;
        this.procedureFunctionPermissionService = procedureFunctionPermissionService;
        this.glossaryEntriesPermissionService = glossaryEntriesPermissionService;
        this.columnPermissionService = columnPermissionService;
        this.reportPermissionService = reportPermissionService;
        this.lookupsPermissionService = lookupsPermissionService;
        this.domainPermissionService = domainPermissionService;
        this.areaPermissionService = areaPermissionService;
    }

    /// <summary>
    /// Picks the permission check for a followed object type, or returns null when no branch
    /// matches.
    /// </summary>
    public IObjectPermissionService Get(FollowingObjectTypeEnum.FollowingObjectType followingObjectType)
    {
        // Null when the type is not among the registered following types; then only the explicit
        // enum cases below can match.
        IFollowingSupportShared followingObjectSupport = ObjectTypeHandler.GetAllFollowingTypes()
            .FirstOrDefault(x => x.FollowingObjectType == followingObjectType);

        // Database, glossary and documentation are all checked at database level, ahead of the
        // storage-table lookups.
        switch (followingObjectType)
        {
            // These three cases return before the registered-type lookup result is used, so for
            // example Reporting yields databasePermissionService even if its object type is also
            // in a storage-table list.
            case FollowingObjectTypeEnum.FollowingObjectType.Database:
            case FollowingObjectTypeEnum.FollowingObjectType.Glossary:
            case FollowingObjectTypeEnum.FollowingObjectType.Reporting:
                return databasePermissionService;
        }

        // Order matters: the tables-table and procedures-table checks run before the column and
        // entry cases, so a type stored there gets those services.
        if (followingObjectSupport != null && SharedObjectTypeEnum.GetTypesStoredInTablesTable()
            .Contains(followingObjectSupport.ObjectType))
            return tableViewStructurePermissionService;

        // This check runs only when the tables-table test failed, so an object type listed for
        // both tables and procedures would get the table service.
        if (followingObjectSupport != null && SharedObjectTypeEnum.GetTypesStoredInProceduresTable()
            .Contains(followingObjectSupport.ObjectType))
            return procedureFunctionPermissionService;

        switch (followingObjectType)
        {
            // Column and Glossary_Entry reach this switch only when their registered object type,
            // if any, is in neither the tables nor the procedures list.
            case FollowingObjectTypeEnum.FollowingObjectType.Column:
                return columnPermissionService;
            case FollowingObjectTypeEnum.FollowingObjectType.Glossary_Entry:
                return glossaryEntriesPermissionService;
            default:
                // Report-like types are only reached here after the column and entry cases have
                // been ruled out.
                if (followingObjectSupport != null && SharedObjectTypeEnum.GetTypesStoredInReportsTable()
                    .Contains(followingObjectSupport.ObjectType))
                    return reportPermissionService;
                // Leaving the switch here passes control to the last switch, so Lookup, Domain and
                // Area are tried only after the reports-table test has failed.
                break;

        }
        switch (followingObjectType)
        {
            // These cases need no registered following type, so they still match when
            // followingObjectSupport is null.
            case FollowingObjectTypeEnum.FollowingObjectType.Lookup:
                return lookupsPermissionService;
            case FollowingObjectTypeEnum.FollowingObjectType.Domain:
                return domainPermissionService;
            case FollowingObjectTypeEnum.FollowingObjectType.Area:
                return areaPermissionService;
            // Null is the result for every type no earlier branch caught, so callers must handle a
            // null service.
            default:
                return null;
        }
    }
}

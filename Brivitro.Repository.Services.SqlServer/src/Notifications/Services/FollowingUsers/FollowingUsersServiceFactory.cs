/*
 * Chooses which notification-user lookup handles a following type. It holds one instance of each
 * specialised service, and Get maps a type to one of them through rules checked in a fixed order.
 * The order is: directly stored types, table-stored types, procedure-stored types, column and
 * glossary entry, report-stored types, then lookup and area. Anything left over throws
 * NotSupportedException. Because the checks run in sequence, a type matching an earlier rule never
 * reaches a later one.
 */
using System.Linq;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;

public class FollowingUsersServiceFactory
{
    private readonly IFollowingUsersService followingUsersService;
    private readonly IAreaFollowingUsersService areaFollowingUsersService;
    private readonly ILookupFollowingUsersService lookupFollowingUsersService;
    private readonly ITableFollowingUsersService tableFollowingUsersService;
    private readonly IProcedureFollowingUsersService procedureFollowingUsersService;
    private readonly IColumnFollowingUsersService columnFollowingUsersService;
    private readonly IReportFollowingUsersService reportFollowingUsersService;
    private readonly IEntryFollowingUsersService entryFollowingUsersService;

    public FollowingUsersServiceFactory(
        IFollowingUsersService followingUsersService,
        IAreaFollowingUsersService areaFollowingUsersService,
        ILookupFollowingUsersService lookupFollowingUsersService,
        ITableFollowingUsersService tableFollowingUsersService,
        IProcedureFollowingUsersService procedureFollowingUsersService,
        IColumnFollowingUsersService columnFollowingUsersService,
        IReportFollowingUsersService reportFollowingUsersService,
        IEntryFollowingUsersService entryFollowingUsersService
    )
    {
        this.followingUsersService = followingUsersService;
        this.areaFollowingUsersService = areaFollowingUsersService;
        this.lookupFollowingUsersService = lookupFollowingUsersService;
        this.tableFollowingUsersService = tableFollowingUsersService;
        this.procedureFollowingUsersService = procedureFollowingUsersService;
        this.columnFollowingUsersService = columnFollowingUsersService;
        this.reportFollowingUsersService = reportFollowingUsersService;
        this.entryFollowingUsersService = entryFollowingUsersService;
    }

    public INotificationUsersService Get(FollowingObjectType followingObjectType)
    {
        // The registered description of the type can be null. In that case every storage-table
        // check below is skipped, and only the explicit switch cases can match.
        var objectType = ObjectTypeHandler.GetAllFollowingTypes()
            .FirstOrDefault(x => x.FollowingObjectType == followingObjectType);

        switch (followingObjectType)
        {
            // For these four types followers come only from their own Following rows, so the plain
            // lookup is returned.
            case FollowingObjectType.Database:
            case FollowingObjectType.Glossary:
            case FollowingObjectType.Sequence:
            case FollowingObjectType.Domain:
                return followingUsersService;
            default:
                break;
        }

        // The tables-table check runs before the procedure and report checks. A type listed in
        // more than one group is therefore routed to the table service.
        if (objectType != null
            && SharedObjectTypeEnum.GetTypesStoredInTablesTable().Contains(objectType.ObjectType))
        {
            return tableFollowingUsersService;
        }

        if (objectType != null
            && SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Contains(objectType.ObjectType))
        {
            return procedureFollowingUsersService;
        }

        switch (followingObjectType)
        {
            // Column and glossary entry are matched before the report-type check, so that check
            // cannot claim them.
            case FollowingObjectType.Column:
                return columnFollowingUsersService;
            case FollowingObjectType.Glossary_Entry:
                return entryFollowingUsersService;
            default:
                break;
        }

        if (objectType != null
            && SharedObjectTypeEnum.GetTypesStoredInReportsTable().Contains(objectType.ObjectType))
        {
            return reportFollowingUsersService;
        }

        switch (followingObjectType)
        {
            case FollowingObjectType.Lookup:
                return lookupFollowingUsersService;
            case FollowingObjectType.Area:
                return areaFollowingUsersService;
            default:
                // Reached by any type no earlier rule matched, including an unregistered type that
                // is neither Lookup nor Area.
                throw new System.NotSupportedException();
        }
    }
}

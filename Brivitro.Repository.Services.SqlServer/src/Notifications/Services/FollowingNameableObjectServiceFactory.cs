/*
 * Maps a followed object type to the service that can resolve that object, choosing among eleven
 * injected services. Get checks a few types by name and uses the shared object-type metadata from
 * ObjectTypeHandler to group table-like, procedure-like and report-like types. The checks run in a
 * fixed order, and a type matched by an earlier check never reaches a later one. Types that match
 * nothing cause an exception instead of a null result.
 */
using System;
using System.Linq;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Repository.Services.Features.Databases.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Columns.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Interfaces;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Interfaces;
using Brivitro.Repository.Services.Features.Glossaries.Interfaces;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Areas.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Lookups.Interfaces;
using Brivitro.Repository.Services.Features.ReportingObjects.Interfaces;
using Brivitro.Repository.Services.Features.Reportings.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services;

public class FollowingNameableObjectServiceFactory
{
    private readonly IDatabasesService databasesService;
    private readonly IGlossariesService glossariesService;
    private readonly ITablesEntityService tablesService;
    private readonly IGlossaryEntriesService glossaryEntriesService;
    private readonly IReportingsService reportingsService;
    private readonly IReportsEntityService reportsEntityService;
    private readonly IColumnsService columnsService;
    private readonly ILookupService lookupService;
    private readonly IProceduresEntityService proceduresEntityService;
    private readonly IDomainService domainService;
    private readonly IAreaService areaService;

    public FollowingNameableObjectServiceFactory(IDatabasesService databasesService, IGlossariesService glossariesService, ITablesEntityService tablesService, IGlossaryEntriesService glossaryEntriesService, IReportingsService reportingsService, IReportsEntityService reportsEntityService, IColumnsService columnsService, ILookupService lookupService, IProceduresEntityService proceduresEntityService, IDomainService domainService, IAreaService areaService)
    {
        this.databasesService = databasesService;
        this.glossariesService = glossariesService;
        this.tablesService = tablesService;
        this.glossaryEntriesService = glossaryEntriesService;
        this.reportingsService = reportingsService;
        this.reportsEntityService = reportsEntityService;
        this.columnsService = columnsService;
        this.lookupService = lookupService;
        this.proceduresEntityService = proceduresEntityService;
        this.domainService = domainService;
        this.areaService = areaService;
    }

    public INameableObjectService Get(FollowingObjectTypeEnum.FollowingObjectType followingObjectType)
    {
        // Finds the shared description for this following type. It is null when no entry matches,
        // and the ?. then passes a null ObjectType into each IsXLikeObject check below.
        IFollowingSupportShared? followingObjectTypeShared = ObjectTypeHandler.GetAllFollowingTypes().FirstOrDefault(x => x.FollowingObjectType == followingObjectType);
        // Database and Glossary are resolved before any metadata check, so their shared
        // classification never matters.
        switch (followingObjectType)
        {
            case FollowingObjectTypeEnum.FollowingObjectType.Database:
                return databasesService;
            case FollowingObjectTypeEnum.FollowingObjectType.Glossary:
                return glossariesService;
        }

        // Every table-like type shares tablesService, so this single test covers them without
        // per-type cases.
        if (SharedObjectTypeEnum.IsTableLikeObject(followingObjectTypeShared?.ObjectType))
        {
            return tablesService;
        }

        if (SharedObjectTypeEnum.IsProcedureLikeObject(followingObjectTypeShared?.ObjectType))
        {
            return proceduresEntityService;
        }

        // Column, Glossary_Entry and Report are tested only after the table and procedure checks.
        // If the metadata marks one of them as table-like or procedure-like, the earlier service
        // wins.
        switch (followingObjectType)
        {
            case FollowingObjectTypeEnum.FollowingObjectType.Column:
                return columnsService;
            case FollowingObjectTypeEnum.FollowingObjectType.Glossary_Entry:
                return glossaryEntriesService;
            case FollowingObjectTypeEnum.FollowingObjectType.Report:
                return reportingsService;
        }

        // This runs after the explicit Report case. Report itself therefore goes to
        // reportingsService, while other report-like types go to reportsEntityService.
        if (SharedObjectTypeEnum.IsReportLikeObject(followingObjectTypeShared?.ObjectType))
        {
            return reportsEntityService;
        }

        switch (followingObjectType)
        {
            case FollowingObjectTypeEnum.FollowingObjectType.Lookup:
                return lookupService;
            case FollowingObjectTypeEnum.FollowingObjectType.Domain:
                return domainService;
            case FollowingObjectTypeEnum.FollowingObjectType.Area:
                return areaService;
        }

        // Reached for any type that no check above matches, so callers get NotSupportedException
        // rather than a null service.
        throw new NotSupportedException();
    }
}

/*
 * Maps an object type, given as an enum value or a string, to the permission service responsible
 * for it. All eleven services are injected once and stored, and GetService only selects among
 * them. It checks single types first, then the lists of types stored in the tables, procedures and
 * reports tables, and throws NotSupportedException when nothing matches. Several types share one
 * service, so the result is returned as IObjectPermissionService.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Shared.Enums;
using System;
using System.Linq;

namespace Brivitro.Application.Features.Permissions.Services;

internal class ObjectPermissionFactory : IObjectPermissionFactory
{
    /// <summary>
    /// Fields are set only in the constructor, so the factory hands out the same service instances
    /// for its lifetime.
    /// </summary>
    ITableEntityPermissionService tableEntityPermissionService;
    IProcedureEntityPermissionService procedureFunctionPermissionService;
    IReportPermissionService reportPermissionService;
    IColumnPermissionService columnPermissionService;
    IParameterPermissionService parameterPermissionService;
    IDatabasePermissionService databasePermissionService;
    IGlossaryEntriesPermissionService glossaryEntriesPermissionService;
    IDomainPermissionService domainPermissionService;
    IAreaPermissionService areaPermissionService;
    ILookupsPermissionService lookupsPermissionService;
    ITriggersPermissionService triggersPermissionService;

    public ObjectPermissionFactory(
        ITableEntityPermissionService tableEntityPermissionService,
        IProcedureEntityPermissionService procedureFunctionPermissionService,
        IReportPermissionService reportPermissionService,
        IColumnPermissionService columnPermissionService,
        IParameterPermissionService parameterPermissionService,
        IDatabasePermissionService databasePermissionService,
        IGlossaryEntriesPermissionService glossaryEntriesPermissionService,
        IDomainPermissionService domainPermissionService,
        IAreaPermissionService areaPermissionService,
        ILookupsPermissionService lookupsPermissionService,
        ITriggersPermissionService triggersPermissionService
        )
    {
        this.tableEntityPermissionService = tableEntityPermissionService;
        this.procedureFunctionPermissionService = procedureFunctionPermissionService;
        this.reportPermissionService = reportPermissionService;
        this.columnPermissionService = columnPermissionService;
        this.parameterPermissionService = parameterPermissionService;
        this.databasePermissionService = databasePermissionService;
        this.glossaryEntriesPermissionService = glossaryEntriesPermissionService;
        this.domainPermissionService = domainPermissionService;
        this.areaPermissionService = areaPermissionService;
        this.lookupsPermissionService = lookupsPermissionService;
        this.triggersPermissionService = triggersPermissionService;
    }

    public IObjectPermissionService GetService(string objectClass)
    {
        // The string overload only converts and delegates: the string is parsed by StringToType,
        // and its .Value is taken with no fallback.
        SharedObjectTypeEnum.ObjectType objectType = SharedObjectTypeEnum.StringToType(objectClass).Value;
        return this.GetService(objectType);
    }

    /// <summary>
    /// Checks run in order and the first match wins, so a type contained in more than one of the
    /// stored-in lists goes to the earliest of them.
    /// </summary>
    public IObjectPermissionService GetService(SharedObjectTypeEnum.ObjectType objectType)
    {
        // Schemas, databases, glossaries (rows of the databases table) and server entries all share
        // the data source permission service.
        if (objectType == SharedObjectTypeEnum.ObjectType.Schema ||
            objectType == SharedObjectTypeEnum.ObjectType.Database ||
            objectType == SharedObjectTypeEnum.ObjectType.Glossary ||
            objectType == SharedObjectTypeEnum.ObjectType.Folder_DataSources)
        {
            return databasePermissionService;
        }
        // Term is kept apart from Glossary: a glossary goes to the database service above, and its
        // entries come here.
        if (objectType == SharedObjectTypeEnum.ObjectType.Term)
        {
            return glossaryEntriesPermissionService;
        }
        if (objectType == SharedObjectTypeEnum.ObjectType.Domain)
        {
            return domainPermissionService;
        }
        if (objectType == SharedObjectTypeEnum.ObjectType.Area)
        {
            return areaPermissionService;
        }
        // Each type list is fetched from SharedObjectTypeEnum on every call.
        if (SharedObjectTypeEnum.GetTypesStoredInTablesTable().Contains(objectType))
        {
            return tableEntityPermissionService;
        }
        if (SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Contains(objectType))
        {
            return procedureFunctionPermissionService;

        }
        if (SharedObjectTypeEnum.GetTypesStoredInReportsTable().Contains(objectType))
        {
            return reportPermissionService;
        }
        // Column and Parameter are tested after the table-based lists, so they are reached only if
        // none of those lists contains them.
        if (objectType == SharedObjectTypeEnum.ObjectType.Column)
        {
            return columnPermissionService;
        }
        if (objectType == SharedObjectTypeEnum.ObjectType.Parameter)
        {
            return parameterPermissionService;
        }
        if (objectType == SharedObjectTypeEnum.ObjectType.Lookup)
        {
            return lookupsPermissionService;
        }
        if (objectType == SharedObjectTypeEnum.ObjectType.Trigger)
        {
            return triggersPermissionService;
        }
        // Any type left unmatched, including one parsed from a string, ends here with its name in
        // the message.
        throw new NotSupportedException($"{objectType} is not supported");
    }
}

/*
 * Lets an MVC action run only if the caller may perform one configured role action on a single
 * catalog object named by two action arguments. OnActionExecutionAsync reads the object-type
 * string and the integer id, converts the string to an object-type value, and passes both to
 * HasPermission. HasPermission picks the permission service that matches the type. A false answer
 * ends the request with a forbid result; otherwise the action runs. Derived attributes supply the
 * services and role action through the constructor and can change the two argument keys.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Api.Attributes;

public abstract class BaseObjectPermissionAttribute : IAsyncActionFilter
{
    /// <summary>
    /// Keys looked up in the bound action arguments; they are protected and writable, so a derived
    /// attribute can point them at differently named parameters.
    /// </summary>
    protected string objectTypeParameterName = "objectClass";
    protected string objectIdParameterName = "id";

    private readonly IDatabasePermissionService databasePermissionService;
    private readonly IProcedureEntityPermissionService procedureFunctionPermissionService;
    private readonly IReportPermissionService reportPermissionService;
    private readonly ITableEntityPermissionService tableViewStructurePermissionService;
    private readonly IColumnPermissionService columnPermissionService;
    private readonly ITriggersPermissionService triggersPermissionService;
    private readonly IGlossaryEntriesPermissionService glossaryEntriesPermissionService;
    private readonly ILookupsPermissionService lookupsPermissionService;
    private readonly IAreaPermissionService areaPermissionService;
    private readonly IDomainPermissionService domainPermissionService;
    /// <summary>
    /// The single action every check passes, wrapped in a one-element array.
    /// </summary>
    private readonly RoleActionType.RoleAction roleAction;

    public BaseObjectPermissionAttribute(
        IDatabasePermissionService databasePermissionService,
        IProcedureEntityPermissionService procedureFunctionPermissionService,
        IReportPermissionService reportPermissionService,
        ITableEntityPermissionService tableViewStructurePermissionService,
        IColumnPermissionService columnPermissionService,
        ITriggersPermissionService triggersPermissionService,
        IGlossaryEntriesPermissionService glossaryEntriesPermissionService,
        ILookupsPermissionService lookupsPermissionService,
        IAreaPermissionService areaPermissionService,
        IDomainPermissionService domainPermissionService,
        RoleActionType.RoleAction roleAction)
    {
        this.databasePermissionService = databasePermissionService;
        this.procedureFunctionPermissionService = procedureFunctionPermissionService;
        this.reportPermissionService = reportPermissionService;
        this.tableViewStructurePermissionService = tableViewStructurePermissionService;
        this.columnPermissionService = columnPermissionService;
        this.triggersPermissionService = triggersPermissionService;
        this.glossaryEntriesPermissionService = glossaryEntriesPermissionService;
        this.lookupsPermissionService = lookupsPermissionService;
        this.areaPermissionService = areaPermissionService;
        this.domainPermissionService = domainPermissionService;
        this.roleAction = roleAction;
    }

    public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        // The indexer throws if no argument has this key, and `as` gives null when the bound value
        // is not a string.
        var objectType = context.ActionArguments[objectTypeParameterName] as string;
        // Unboxing throws if the argument is null or not a boxed int.
        var id = (int)context.ActionArguments[objectIdParameterName];

        // The parsed type is nullable; HasPermission falls back to the raw string when no typed
        // branch applies.
        var type = SharedObjectTypeEnum.StringToType(objectType);

        bool hasPermission = await HasPermission(type, id, objectType);

        if (!hasPermission)
        {
            context.Result = new ForbidResult();
            return;
        }

        await next();
    }

    /// <summary>
    /// The first match wins, in this order: the exact Database and Reporting cases, then the
    /// table-like, report-like and procedure-like categories, then the remaining exact types, then
    /// the raw-string fallbacks. For example, a parsed Reporting value goes to the database service
    /// before the report-like category is tested.
    /// </summary>
    private Task<bool> HasPermission(SharedObjectTypeEnum.ObjectType? objectType, int id, string stringType)
    {
        if (objectType != null)
        {
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Database:
                case SharedObjectTypeEnum.ObjectType.Reporting:
                    return databasePermissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
            }

            if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
            {
                return tableViewStructurePermissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
            }

            if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
            {
                return reportPermissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
            }

            if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
            {
                return procedureFunctionPermissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
            }

            // Reached only when none of the categories above matched the type.
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Trigger:
                    return triggersPermissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
                case SharedObjectTypeEnum.ObjectType.Column:
                    return columnPermissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
                case SharedObjectTypeEnum.ObjectType.Term:
                    return glossaryEntriesPermissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
                case SharedObjectTypeEnum.ObjectType.Lookup:
                    return lookupsPermissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
                // Domain and Area call the Any variant of the service method, unlike the other
                // branches.
                case SharedObjectTypeEnum.ObjectType.Domain:
                    return domainPermissionService.IsUserPermittedToAnySpecificActionsAsync(id, new[] { roleAction });
                case SharedObjectTypeEnum.ObjectType.Area:
                    return areaPermissionService.IsUserPermittedToAnySpecificActionsAsync(id, new[] { roleAction });
            }
        }

        // Reached when the type did not parse or matched no branch above. string.Equals is ordinal
        // and case-sensitive, so a lowercase "glossary_entry" falls through, and stringType must
        // be non-null here.
        if (stringType.Equals("GLOSSARY_ENTRY"))
        {
            return glossaryEntriesPermissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
        }

        // These three spellings all go to the database service, so a "REPORTING" string is routed
        // the same way whether or not it parsed.
        if (stringType.Equals("REPORTING")
            || stringType.Equals("LOOKUP_DATABASE")
            || stringType.Equals("LOOKUP_REPORTING"))
        {
            return databasePermissionService.IsUserPermittedToSpecificActionsAsync(id, new[] { roleAction });
        }

        // Unrecognised types are denied, so the filter answers with a forbid result.
        return Task.FromResult(false);
    }

}

/*
 * Builds and runs a raw SQL query that lists feedback ids for one object, taking the query text
 * from an embedded SQL resource chosen by object class. GetFeedbackIDs picks that resource, fills
 * its placeholders with the feedback types of the class's database classes, expands area ids for
 * Area objects and appends a type filter. It then gathers SQL parameters from the filter values,
 * the global permission provider and the workflow licence flag. EF Core filters the rows to known
 * feedback types, orders them newest first and applies limit and offset.
 */
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.AccountLicense.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.Feedback;
using Brivitro.Repository.Services.Features.Feedback.Enums;
using Brivitro.Repository.Services.Features.Feedback.Interfaces;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Tools.QueryBuilders;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using FeedbackTypeEnum = Brivitro.Repository.Services.Features.Feedback.Enums.FeedbackTypeEnum;
using Brivitro.Repository.Services.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Feedback.Services;

public class ObjectCollectionFeedbackIdsService(RepositoryDbContext repositoryContext,
    IAreaNestedContainersService areaNestedContainersService,
    IGlobalSQLParametersProvider globalSQLParametersProvider,
    ILicenseModulesService licenseModulesService) : IObjectCollectionFeedbackIdsService
{
    /// <summary>
    /// Parameter name under which the workflow licence flag is passed to the raw SQL.
    /// </summary>
    private const string HAS_WORKFLOW_LICENSE_PARAM = "@hasWorkflowLicense";
    
    public async Task<List<ObjectFeedbackIDsResult>> GetFeedbackIDs(int objectID, string objectClass,
        CollectionFeedbackParameters? parameters, CancellationToken ct)
    {
        var query = GetBaseQuery(objectClass);

        // Only Area objects need their nested containers, so only they get the extra placeholder
        // replacement.
        if (objectClass == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area))
        {
            query = await AppendNestedAreaParams(objectID, query, ct);
        }

        // The type filter is concatenated to the end of the query text, after all placeholder
        // replacement, and refers to the [results] alias of the resource SQL.
        query += GetFeedbackTypeParameter(parameters);

        var feedbackParams = await GetQueryParameters(objectID, objectClass, parameters, ct);
        // Every value of FeedbackType is turned into its string form; rows whose Type is not among
        // these strings are dropped.
        var validCommunityTypes = Enum.GetValues<FeedbackTypeEnum.FeedbackType>()
            .Select(communityType => FeedbackTypeEnum.TypeToString(communityType));

        // The Where, ordering and paging are composed on top of the raw query, so paging applies
        // only after the type filtering and the newest-first ordering.
        return await repositoryContext.ObjectFeedbackIDsResult
            .FromSqlRaw(query, feedbackParams)
            .Where(x => validCommunityTypes.Contains(x.Type))
            .OrderByDescending(x => x.CreationDate)
            .LimitAndOffset(parameters)
            .ToListAsync(ct);
    }

    private static string GetBaseQuery(string objectClass)
    {
        var queryPath = GetQueryResourcePath(objectClass);
        // The resource name is the folder prefix plus the chosen file, e.g. a Column object reads
        // Resources.Community.OrderedColumnFeedbackIDs.sql.
        var baseQuery = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), $"Resources.Community.{queryPath}");
        var databaseClasses = GetObjectDatabaseClasses(objectClass);

        // databaseClasses can be null for an unknown class, and the null-conditional ToArray then
        // passes null rather than an empty array.
        return FeedbackQueriesParameterHandler.ReplaceParameters(baseQuery,
            ObjectTypeHandler.GetFeedbackTypesByDatabaseClass(databaseClasses?.ToArray()));
    }

    private static string GetQueryResourcePath(string objectClass)
    {
        // LOOKUP_DATABASE is matched as a raw string before the conversion to
        // SharedObjectTypeEnum.
        if (objectClass == "LOOKUP_DATABASE")
        {
            return "OrderedDatabaseLookupFeedbackIDs.sql";
        }
        
        var sharedObjectType = SharedObjectTypeEnum.StringToType(objectClass);

        // Arms are tried in order, so the named types win over the table-like, report-like and
        // procedure-like predicates; for example Report takes the Reporting file rather than the
        // report-like one. Any other type throws ArgumentException.
        return sharedObjectType switch
        {
            SharedObjectTypeEnum.ObjectType.Domain => "OrderedDomainFeedbackIDs.sql",
            SharedObjectTypeEnum.ObjectType.Area => "OrderedAreaFeedbackIDs.sql",
            SharedObjectTypeEnum.ObjectType.Glossary => "OrderedGlossaryFeedbackIDs.sql",
            SharedObjectTypeEnum.ObjectType.Database => "OrderedDatabaseFeedbackIDs.sql",
            SharedObjectTypeEnum.ObjectType.Report => "OrderedReportingFeedbackIDs.sql",

            SharedObjectTypeEnum.ObjectType.Column => "OrderedColumnFeedbackIDs.sql",
            SharedObjectTypeEnum.ObjectType.Term => "OrderedTermFeedbackIDs.sql",
            SharedObjectTypeEnum.ObjectType.Lookup => "OrderedLookupFeedbackIDs.sql",
            SharedObjectTypeEnum.ObjectType.Trigger => "OrderedTriggerFeedbackIDs.sql",
            var x when SharedObjectTypeEnum.IsTableLikeObject(x) => "OrderedTableViewFeedbackIDs.sql",
            var x when SharedObjectTypeEnum.IsReportLikeObject(x) => "OrderedReportFeedbackIDs.sql",
            var x when SharedObjectTypeEnum.IsProcedureLikeObject(x) => "OrderedProcedureFeedbackIDs.sql",
            _ => throw new ArgumentException("Not supported object type")
        };
    }

    /// <summary>
    /// Report maps to Reporting only, and Area and Domain map to both Reporting and Database. Other classes use
    /// their registered database classes, which may be null when the class is unknown.
    /// </summary>
    private static IEnumerable<SharedDatabaseClassEnum.DatabaseClass>? GetObjectDatabaseClasses(string objectClass)
    {
        if (objectClass == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report))
        {
            return [SharedDatabaseClassEnum.DatabaseClass.Reporting];
        }

        if (objectClass == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area)
            || objectClass == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain))
        {
            return [SharedDatabaseClassEnum.DatabaseClass.Reporting, SharedDatabaseClassEnum.DatabaseClass.Database];
        }
        
        var objectTypeInfo = ObjectTypeHandler.GetByStringObjectType(objectClass);
        
        return objectTypeInfo?.DatabaseClasses;
    }

    private async Task<string> AppendNestedAreaParams(int objectID, string query, CancellationToken ct)
    {
        var ids = await areaNestedContainersService.GetNestedContainerIds(objectID, ct);

        // The area's own id is appended to its nested container ids, so feedback on the area
        // itself is included with its children.
        return FeedbackQueriesParameterHandler.ReplaceNestedAreaParameters(query, ids.Append(objectID));
    }

    private static string GetFeedbackTypeParameter(CollectionFeedbackParameters? parameters)
    {
        // Without parameters or a filter, no type condition is added and all types pass to the
        // later enum check.
        if (parameters?.Filter is null)
        {
            return string.Empty;
        }

        return FeedbackQueriesHelper.GetTypeFilter(parameters?.Filter[FeedbackFiltersEnum.FeedbackFilters.Type],
            "[results].[type]", "[results].[resolved]");
    }

    private async Task<SqlParameter[]> GetQueryParameters(int objectID, string objectClass,
        CollectionFeedbackParameters? parameters, CancellationToken ct = default)
    {
        // Parameter order is filter parameters, then global permission parameters, then the
        // licence flag; all three sets go to the same query.
        var feedbackFilterParams = FeedbackParametersHelper.GetParameters(parameters, objectID, objectClass);
        var globalPermissionParams = await globalSQLParametersProvider.GetQueryParametersAsync(ct);
        var hasWorkflowLicenseParam = await GetHesWorkflowLicenseParameter(ct);
        
        return feedbackFilterParams
            .Concat(globalPermissionParams)
            .Append(hasWorkflowLicenseParam)
            .ToArray();
    }

    private async Task<SqlParameter> GetHesWorkflowLicenseParameter(CancellationToken ct = default)
    {
        var hasWorkflowModule = await licenseModulesService.HasWorkflowsModule(ct);

        // The boolean licence result is passed directly as the parameter value.
        return new SqlParameter(HAS_WORKFLOW_LICENSE_PARAM, hasWorkflowModule);
    }
}

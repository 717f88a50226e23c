/*
 * Turns a Steward Hub subnode request into the count queries behind the hub's leaf nodes. Most of
 * these queries receive a Sieve filter string built from the request's data source and object type
 * values.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Application.Features.Menus.Queries.GetStewardHubMenuSubnodeQuery;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsWithUnassignedUserCFCount;
using Brivitro.Application.Features.StewardHub.Queries.GetPKSuggestionsCount;
using Brivitro.Application.Features.StewardHub.Queries.GetTablesWithoutPKCount;
using Brivitro.Application.Features.StewardHub.Queries.GetTermSuggestionsCount;
using Brivitro.Application.Features.StewardHub.Queries.GetUnlinkedObjectsToDomainCount;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Helpers.Extensions;
using Sieve.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.StewardHub.Tools
{
    public static class StewardHubMenuNodeQueryMapper
    {
        /// <summary>
        /// The domain type is passed through unchanged, so one request can be counted against
        /// different domain kinds.
        /// </summary>
        public static GetUnlinkedObjectsToDomainCountQuery MapUnlinkedObjects(GetStewardHubMenuSubnodeQuery request, DomainTypeEnum domainType)
        {
            return new GetUnlinkedObjectsToDomainCountQuery(new SieveModel { Filters = GetFilter(request) }, domainType);
        }

        public static GetObjectsWithUnassignedUserCFCountQuery MapUnassignedUserCF(GetStewardHubMenuSubnodeQuery request, int customFieldId)
        {
            return new GetObjectsWithUnassignedUserCFCountQuery
            {
                Filters = GetFilter(request),
                CustomFieldId = customFieldId
            };
        }

        public static GetPKSuggestionsCountQuery MapPKSuggestions(GetStewardHubMenuSubnodeQuery request)
        {
            return new GetPKSuggestionsCountQuery()
            {
                Filters = GetFilter(request)
            };
        }

        public static GetTablesWithoutPKCountQuery MapTablesWithoutPK(GetStewardHubMenuSubnodeQuery request)
        {
            return new GetTablesWithoutPKCountQuery()
            {
                Filters = GetFilter(request)
            };
        }

        /// <summary>
        /// Unlike the other mappers, this one passes the data source IDs directly and sends an
        /// empty filter instead of calling GetFilter.
        /// </summary>
        public static GetTermSuggestionsCountQuery MapTermSuggestions(GetStewardHubMenuSubnodeQuery request)
        {
            return new GetTermSuggestionsCountQuery
            {
                DataSourceId = request.DataSourceId,
                Filters = string.Empty
            };
        }

        /// <summary>
        /// Values within a field are joined with "|" (Sieve OR) and the fields are joined with ","
        /// (Sieve AND). For data sources 1 and 2 and object type TABLE, the result is
        /// "dataSourceId==1|2,objectType==TABLE". When neither list has values, the result is an
        /// empty string.
        /// </summary>
        private static string GetFilter(GetStewardHubMenuSubnodeQuery request)
        {
            var filters = new List<string>();
            if (!request.DataSourceId.IsNullOrEmpty())
            {
                filters.Add($"dataSourceId=={string.Join("|", request.DataSourceId)}");
            }
            if (!request.ObjectType.IsNullOrEmpty())
            {
                filters.Add($"objectType=={string.Join("|", request.ObjectType)}");
            }
            return string.Join(",", filters);
        }
    }
}

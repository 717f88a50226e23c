/*
 * Builds the current-user service and, for token-bearing requests, adds API-client role data. A
 * request with an Authorization header or an access_token query value is flagged as an API client
 * when the base-provided Login equals API_CLIENT. Its role actions are then read from the JWT and
 * upper-cased. Role queries check IsApiClient first and return false or an empty set for other
 * users.
 */
using Brivitro.Repository.Services.Settings;
using Brivitro.Persistence.Common.Enums;
using Brivitro.UserContext.Features.User;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Api.Settings
{
    public class CurrentUserService : BaseCurrentUserService, ICurrentUserService
    {
        public CurrentUserService(string login, int id) : base(login, id)
        { }

        public CurrentUserService(IHttpContextAccessor httpContextAccessor) : base(httpContextAccessor)
        {
            // Either the header or the query key is enough. The null-conditional chain makes a
            // missing context simply skip this step.
            if (httpContextAccessor?.HttpContext?.Request?.Headers.ContainsKey("Authorization") == true
                || httpContextAccessor?.HttpContext?.Request?.Query.ContainsKey("access_token") == true)
            {

                SetApiClientProperties(httpContextAccessor.HttpContext.Request);
            }
        }

        /// <summary>
        /// Only assigned for API clients. Both readers guard on IsApiClient before touching it.
        /// </summary>
        private List<string> apiClientRoleActions;

        public bool IsApiClientInRole(RoleActionType.RoleAction role)
        {
            // Stored names were upper-cased, so a match depends on TypeToString producing the same
            // casing.
            return IsApiClient && apiClientRoleActions.Contains(RoleActionType.TypeToString(role));
        }

        public IEnumerable<RoleActionType.RoleAction> GetApiClientRoles()
        {
            if (!IsApiClient)
                return Enumerable.Empty<RoleActionType.RoleAction>();
            return apiClientRoleActions.Select(action => RoleActionType.StringToType(action));
        }

        private void SetApiClientProperties(HttpRequest request)
        {
            IsApiClient = Login == "API_CLIENT";
            if (IsApiClient)
            {
                apiClientRoleActions = JWTService.GetApiClientRoleActions(request).Select(role => role.ToUpper()).ToList();
            }
        }
    }
}

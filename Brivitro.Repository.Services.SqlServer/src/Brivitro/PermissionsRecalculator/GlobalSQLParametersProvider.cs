/*
 * Builds the SQL parameter set that carries the current user's id and three global permission
 * flags, reading the user's global permission record through the unit of work on every call.
 */
using Brivitro.Persistence;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.UserContext.Features.User;
using Microsoft.Data.SqlClient;
using System.Threading;

namespace Brivitro.PermissionsRecalculator
{
    public class GlobalSQLParametersProvider : IGlobalSQLParametersProvider
    {
        /// <summary>
        /// SqlParameter binds by name, so these values must match the placeholders in the SQL that
        /// receives the array.
        /// </summary>
        public const string USER_ID_PARAM = "@user_id";
        public const string GLOBAL_VIEW_PARAM = "@global_view";
        public const string GLOBAL_EDIT_PARAM = "@global_edit";
        public const string GLOBAL_COMMUNITY_VIEW_PARAM = "@global_community_view";

        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseCurrentUserService currentUserService;

        public GlobalSQLParametersProvider(IUnitOfWork unitOfWork, IBaseCurrentUserService currentUserService)
        {
            this.unitOfWork = unitOfWork;
            this.currentUserService = currentUserService;
        }

        public async Task<SqlParameter[]> GetQueryParametersAsync(CancellationToken ct = default)
        {
            var globalPermissions = await unitOfWork.GlobalPermissionsRepository
                .GetByCurrentUserAsync(ct);
            var currentUserId = currentUserService.Id;
            // A null flag counts as 0, so only a stored 1 grants view. Edit and community view
            // below are also gated on view, so DocumentationView 0 with DocumentationEdit 1 still
            // yields edit false.
            var viewHasPermission = globalPermissions.DocumentationView.GetValueOrDefault() == 1;

            var sqlParameters = new[]
            {
                new SqlParameter(USER_ID_PARAM, currentUserId),
                new SqlParameter(GLOBAL_VIEW_PARAM, viewHasPermission),
                new SqlParameter(GLOBAL_EDIT_PARAM, viewHasPermission && globalPermissions.DocumentationEdit.GetValueOrDefault() == 1),

                new(GLOBAL_COMMUNITY_VIEW_PARAM, viewHasPermission && globalPermissions.CommunityView.GetValueOrDefault() == 1)
            };

            return sqlParameters;
        }
    }
}

/*
 * Works out a parameter's permissions from the procedure or report that owns it, since the
 * parameter has no permissions of its own. Both methods query the Parameters set through the
 * injected context to find the owner. They then pass the owner's id to a permissions repository
 * reached through the shared unit of work. An unknown parameter id goes to ThrowInvalidObjectId in
 * one method and yields no users in the other.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Permissions.Services.Assets
{
    public class ParameterPermissionService : BaseObjectPermissionService, IParameterPermissionService
    {
        /// <summary>
        /// Used only to look up a parameter's owner; every permission read goes through unitOfWork
        /// from the base class.
        /// </summary>
        private readonly RepositoryDbContext repositoryDbContext;
        public ParameterPermissionService(RepositoryDbContext repositoryContext, IUnitOfWork unitOfWork) : base
            (unitOfWork)
        {
            repositoryDbContext = repositoryContext;
        }
        public async override Task<IPermissionsFull> GetObjectPermissionsAsync(int parameterId)
        {
            // The int? casts let a missing Procedure or Report come back as null instead of
            // failing to materialize, which the checks below rely on. The whole result is null
            // when no parameter has this id.
            var parent = await repositoryDbContext.Parameters.Where(x => x.ParameterId == parameterId)
                .Select(x => new
                {
                    x.ParameterId,
                    procedureDatabaseId = (int?)x.Procedure.ProcedureId,
                    reportDatabaseId = (int?)x.Report.ReportId
                })
                .FirstOrDefaultAsync();
            if(parent == null)
            {
                ThrowInvalidObjectId();
            }
            // The report link wins here: the procedure's id is used only when no report is linked,
            // so a parameter with both links reads report permissions.
            if (parent.reportDatabaseId == null)
            {
                return await unitOfWork.ProcedurePermissionsRepository.GetProcedurePermissionsByCurrentUserIdAsync(parent.procedureDatabaseId.Value);
            }
            return await unitOfWork.ReportPermissionsRepository.GetReportPermissionsByCurrentUserIdAsync(parent.reportDatabaseId.Value);
        }

        public async Task<IEnumerable<int>> GetPermittedUsersAsync(int parameterId, params RoleActionType.RoleAction[] roleActions)
        {
            // This projection reads the procedure's DatabaseId, not its own id, so procedure
            // parameters are checked against their data source; a report is read by its own id.
            var parent = await repositoryDbContext.Parameters.Include(x => x.Procedure).Include(x => x.Report)
                .Where(x => x.ParameterId == parameterId)
                .Select(x => new
                {
                    x.ParameterId,
                    procedureDatabaseId = (int?)x.Procedure.DatabaseId,
                    reportDatabaseId = (int?)x.Report.ReportId
                })
                .FirstOrDefaultAsync();

            // Unlike GetObjectPermissionsAsync, an unknown parameter id quietly yields an empty
            // user list rather than going to ThrowInvalidObjectId.
            if (parent == null)
            {
                return Enumerable.Empty<int>();
            }

            // The procedure is checked first here, the reverse of GetObjectPermissionsAsync, so a
            // parameter linked to both is resolved through the data source.
            if (parent.procedureDatabaseId != null)
            {
                return (await unitOfWork.DataSourcePermissionsRepository.GetDatabasePermissionsCollectionAsync(parent.procedureDatabaseId.Value))
                    .GetValidUsers(roleActions);
            }
            // The report's own id is passed where a report id is expected by the repository
            // call.
            return (await unitOfWork.ReportPermissionsRepository.GetReportPermissionsCollectionAsync(parent.reportDatabaseId.Value))
            .GetValidUsers(roleActions);
        }
    }
}

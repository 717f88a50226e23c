/*
 * Checks permissions for a report change by the rules of its report. Each method maps the change
 * id to its ReportId through ReportsChanges, then uses the unit of work's report permission
 * repository, inherited from BaseObjectPermissionService. A missing change is refused in
 * GetObjectPermissionsAsync but only yields no users in GetPermittedUsersAsync.
 */
using Brivitro.Persistence;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Features.Permissions.Services;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Application.Features.Permissions.Extensions;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects
{
    public class ReportChangesPermissionSerivce : BaseObjectPermissionService, IReportChangesPermissionService
    {
        private readonly RepositoryDbContext repositoryDbContext;

        public ReportChangesPermissionSerivce(IUnitOfWork unitOfWork, RepositoryDbContext repositoryDbContext) : base(unitOfWork)
        {
            this.repositoryDbContext = repositoryDbContext;
        }

        public override async Task<IPermissionsFull> GetObjectPermissionsAsync(int reportChangesId)
        {
            // A zero result is the int default from FirstOrDefaultAsync when no change row has
            // this id.
            var reportId = await GetReportId(reportChangesId);
            if (reportId == 0)
            {
                ThrowInvalidObjectId();
            }
            // Permissions are those the current user holds on the owning report, not on the change
            // itself.
            return await unitOfWork.ReportPermissionsRepository.GetReportPermissionsByCurrentUserIdAsync(reportId);
        }

        public async Task<IEnumerable<int>> GetPermittedUsersAsync(int reportChangesId, params Brivitro.Persistence.Common.Enums.RoleActionType.RoleAction[] roleActions)
        {
            var reportId = await GetReportId(reportChangesId);
            if (reportId == 0)
            {
                // An empty list lets callers treat an unknown change as having no permitted users.
                return Enumerable.Empty<int>();
            }
            var permissions = await unitOfWork.ReportPermissionsRepository.GetReportPermissionsCollectionAsync(reportId);
            // GetValidUsers narrows the report's full permission collection to the users matching
            // the requested actions.
            return permissions.GetValidUsers(roleActions);
        }

        private Task<int> GetReportId(int reportChangesId)
        {
            // Only ReportId is selected, so the query reads one column of the first matching
            // change.
            return repositoryDbContext.ReportsChanges.Where(x => x.Id == reportChangesId).Select(x => x.ReportId).FirstOrDefaultAsync();
        }
    }
}

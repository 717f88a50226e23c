/*
 * Resolves permissions for a parameter change record by following it to the procedure or report
 * that owns it. Each public method loads the record through GetParameterChanges and then picks a
 * permissions source by which of ProcedureId and ReportId is set. If exactly one is set, the
 * procedure or report permissions repository is used. If both or neither are set, no permissions
 * are returned: null for the current user, an empty list for permitted users.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Features.Permissions.Services;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Extensions;
using Microsoft.EntityFrameworkCore;
using IPermissionService = Brivitro.Application.Features.Permissions.Interfaces.IObjectPermissionService;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

public class ParameterChangesPermissionSerivce : BaseObjectPermissionService, IParameterChangesPermissionService
{
    private readonly RepositoryDbContext repositoryDbContext;

    public ParameterChangesPermissionSerivce(IUnitOfWork unitOfWork, RepositoryDbContext repositoryDbContext)
        : base(unitOfWork)
    {
        this.repositoryDbContext = repositoryDbContext;
    }

    public override async Task<IPermissionsFull?> GetObjectPermissionsAsync(int parametersChangesId)
    {
        ParametersChanges? parameterChanges = await GetParameterChanges(parametersChangesId);
        // A missing record goes to ThrowInvalidObjectId here, whereas GetPermittedUsersAsync
        // returns an empty list for the same case.
        if (parameterChanges == null)
        {
            ThrowInvalidObjectId();
        }

        // A branch matches only when exactly one of the two ids is set; a record carrying both
        // ids, or neither, falls through to the null return.
        if (parameterChanges.ProcedureId.HasValue && !parameterChanges.ReportId.HasValue)
        {
            return await unitOfWork.ProcedurePermissionsRepository.GetProcedurePermissionsByCurrentUserIdAsync(parameterChanges.ProcedureId.Value);
        }
        else if (!parameterChanges.ProcedureId.HasValue && parameterChanges.ReportId.HasValue)
        {
            return await unitOfWork.ReportPermissionsRepository.GetReportPermissionsByCurrentUserIdAsync(parameterChanges.ReportId.Value);
        }

        return null;
    }

    public async Task<IEnumerable<int>> GetPermittedUsersAsync(int parametersChangesId, params RoleActionType.RoleAction[] roleActions)
    {
        ParametersChanges? parameterChanges = await GetParameterChanges(parametersChangesId);
        if (parameterChanges == null)
        {
            return Enumerable.Empty<int>();
        }

        // These flags repeat the branch conditions of GetObjectPermissionsAsync, so both methods
        // agree on which owner a record has.
        bool isProcedureType = parameterChanges.ProcedureId.HasValue && !parameterChanges.ReportId.HasValue;
        bool isReportType = !parameterChanges.ProcedureId.HasValue && parameterChanges.ReportId.HasValue;

        // Example: ProcedureId 7 with ReportId null reads procedure 7's collection, while both ids
        // set gives an empty sequence and so no users. The null-forgiving operators rest on the
        // flag already checked.
        var permissions = isProcedureType ?
                                await unitOfWork.ProcedurePermissionsRepository.GetProcedurePermissionsCollectionAsync(parameterChanges.ProcedureId!.Value) :
                                isReportType ?
                                await unitOfWork.ReportPermissionsRepository.GetReportPermissionsCollectionAsync(parameterChanges.ReportId!.Value) :
                                Enumerable.Empty<PermissionObject>();

        return permissions.GetValidUsers(roleActions);
    }

    /// <summary>
    /// The query task is returned without awaiting; its result is null when no row has the given
    /// Id.
    /// </summary>
    private Task<ParametersChanges?> GetParameterChanges(int parametersChangesId)
    {
        return repositoryDbContext.ParametersChanges
            .Where(x => x.Id == parametersChangesId)
            .FirstOrDefaultAsync();
    }
}

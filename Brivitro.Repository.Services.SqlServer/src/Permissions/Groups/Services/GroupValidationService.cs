/*
 * Checks that user group ids exist in the database and throws ObjectNotFoundException when any are
 * missing. The single-id check queries the UserGroups set directly. The list check runs the query
 * built by the injected groups query service and compares the number of rows found with the number
 * of ids passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Groups.Services;

public class GroupValidationService : BaseService, IGroupsValidationService, IBaseValidationService
{
    private readonly IGroupsQueryService groupsQueryService;

    public GroupValidationService(RepositoryDbContext repositoryContext, IGroupsQueryService groupsQueryService) : base(repositoryContext)
    {
        this.groupsQueryService = groupsQueryService;
    }

    public async Task Validate(int id)
    {
        // Only existence is tested with AnyAsync, so no group row is loaded.
        var roleExists = await RepositoryContext.UserGroups.AnyAsync(x => x.UserGroupId == id);

        if (!roleExists)
        {
            throw new ObjectNotFoundException($"Provided group ({id}) does not exist.");
        }
    }

    public async Task Validate(IEnumerable<int> groupIds)
    {
        var groupsQuery = groupsQueryService.GetGroups(groupIds);
        var groups = await groupsQuery.Select(x => x.UserGroupId).ToListAsync();
        
        // A count mismatch means some requested ids have no row; for example, ids {1, 5, 9} where
        // only 1 and 9 exist return two rows against three ids.
        if (groups.Count() != groupIds.Count()) {
            // Continuing the example, 5 is the only id missing from the fetched list, so the
            // message reads "Invalid groups (5)."
            var invalidGroupIds = groupIds.Where(x => !groups.Contains(x));
            throw new ObjectNotFoundException($"Invalid groups ({string.Join(',', invalidGroupIds )}).");
        }
    }
}

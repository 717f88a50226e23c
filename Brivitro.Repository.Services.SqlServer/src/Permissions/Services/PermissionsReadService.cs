/*
 * Reads permission rows through the injected query service and turns them into DTOs for users,
 * groups and containers. Each public method builds queries from that service, runs them with
 * ToListAsync, and maps the rows with PermissionDTO or one of the two mappers. The data-source
 * methods run three container queries as one concatenated query: glossaries, databases and
 * reporting; domains; and areas. The private helpers treat a userId of 0 as the sign to query by
 * group instead. The current-user variants only forward the id from ICurrentUserService.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using System;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Tools;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Services
{
    public class PermissionsReadService : SqlServer.Services.BaseService, IPermissionsReadService
    {
        private readonly IPermissionsQueryService permissionsQueryService;
        private readonly PermittedDataSourceMapper dataSourcePermissionsMapper;
        private readonly PermittedUserMapper permittedUserMapper;
        private readonly ICurrentUserService currentUserService;

        public PermissionsReadService(RepositoryDbContext repositoryContext,
            IPermissionsQueryService permissionsQueryService,
            PermittedDataSourceMapper dataSourcePermissionsMapper,
            PermittedUserMapper permittedUserMapper,
            ICurrentUserService currentUserService) : base(repositoryContext)
        {
            this.permissionsQueryService = permissionsQueryService;
            this.dataSourcePermissionsMapper = dataSourcePermissionsMapper;
            this.permittedUserMapper = permittedUserMapper;
            this.currentUserService = currentUserService;
        }

        public async Task<IEnumerable<PermissionDTO>> GetUserOnlyPermissionsWithRoles(int userId)
        {
            // Rows are loaded first, and the Select below is deferred, so each enumeration of the
            // result builds fresh PermissionDTO objects from the in-memory list without querying
            // again.
            var permissions = await permissionsQueryService.GetUserOnlyPermissionsWithRoles(userId)
                .ToListAsync();
            return permissions?.Select(x =>
            {
                return new PermissionDTO(x);
            });
        }

        public async Task<IEnumerable<PermittedDataSourceDTO>> GetGroupDataSourcePermissions(int groupId)    
        {
            var permissions = await permissionsQueryService.GetGroupPermissionsWithRoles(groupId).ToListAsync();
            // Passing userId 0 sends each helper down its group branch, where it queries by
            // groupId; none of the three queries runs until the ToListAsync below.
            var groupDataSources = GetUserAndGroupPermittedDataSources(0, groupId);
            var groupDomains = GetUserAndGroupPermittedDomains(0, groupId);
            var groupAreas = GetUserAndGroupPermittedAreas(0, groupId);
            // Concat keeps the three IQueryable sources as one query, so a single ToListAsync
            // fetches data sources, domains and areas together; duplicate rows are not removed.
            var dataSources = await groupDataSources
                .Concat(groupDomains)
                .Concat(groupAreas)
                .ToListAsync();
            return dataSourcePermissionsMapper.Map(permissions, dataSources);
        }
        public Task<IEnumerable<PermittedDataSourceDTO>> GetCurrentUserDataSourcePermissions()
        {
            return GetUserDataSourcePermissions(currentUserService.Id);
        }
        public async Task<IEnumerable<PermittedDataSourceDTO>> GetUserDataSourcePermissions(int userId)
        {
            var permissions = await permissionsQueryService.GetUserPermissionsWithRolesAndGroups(userId).ToListAsync();
            // Only userId is passed, so groupId stays 0 and each helper takes its user-and-group
            // branch; a userId of 0 would fall into the group branch with groupId 0.
            var userDataSources = GetUserAndGroupPermittedDataSources(userId);
            var userDomains = GetUserAndGroupPermittedDomains(userId);
            var userAreas = GetUserAndGroupPermittedAreas(userId);
            var dataSources = await userDataSources
                .Concat(userDomains)
                .Concat(userAreas)
                .ToListAsync();
            return dataSourcePermissionsMapper.Map(permissions, dataSources);
        }

        public Task<IEnumerable<PermissionsDTOContainer>> GetCurrentUserRepositoryPermissions()
        {
            return GetUserRepositoryPermissions(this.currentUserService.Id);
        }
        public async Task<IEnumerable<PermissionsDTOContainer>> GetUserRepositoryPermissions(int userId)
        {
            // Distinct runs inside the query before the in-memory grouping, so identical rows
            // appear once.
            var permissions = await permissionsQueryService.GetUserAndGroupRepositoryPermissionsWithRoles(userId).Distinct().ToListAsync();
            // Builds one container per role name. For example, an Editor row with UserType "USER",
            // two Editor rows of another type and one Viewer row of another type give two
            // containers. The Editor container holds one direct and two group permissions; the
            // Viewer container has a null direct permission and one group permission.
            var groupedPermissions = permissions.GroupBy(x => x.Role.Name);
            var result = new List<PermissionsDTOContainer>();
            foreach (var group in groupedPermissions)
            {
                // Only the first USER row of a role becomes the direct permission; further USER
                // rows with the same role name appear nowhere in the result.
                var userPermission = group.FirstOrDefault(y => y.UserType.Equals("USER"));
                var groupPermissions = group.Where(y => !y.UserType.Equals("USER"));
                // The group list is null rather than empty when the role has no non-USER rows;
                // otherwise it is a deferred Select over the grouping.
                result.Add(new PermissionsDTOContainer(userPermission == null ? null : new PermissionDTO(userPermission),
                    groupPermissions != null && groupPermissions.Any() ? groupPermissions.Select(x =>
                    {
                        return new PermissionDTO(x);
                    }) : null));
            }
            return result;
        }

        public async Task<IEnumerable<PermissionDTO>> GetGroupRepositoryPermissions(int groupId)
        {
            var permissions = await permissionsQueryService.GetGroupRepositoryPermissionsWithRoles(groupId).Distinct().ToListAsync();
            return permissions?.Select(x =>
            {
                return new PermissionDTO(x);
            });
        }

        public async Task<IEnumerable<PermittedUserDTO>> GetUsersAndGroupsDatabasePermissions(int databaseId)
        {
            // Each wrapper lists the three container types other than its own, here everything but
            // DATABASE, and passes them with the id to the shared helper.
            var excludedPermissions = new List<string>() { "GLOSSARY", "DOMAIN", "AREA" };
            return await GetUsersAndGroupsPermissions(databaseId, excludedPermissions);
        }
        public async Task<IEnumerable<PermittedUserDTO>> GetUsersAndGroupsGlossaryPermissions(int glossaryId)
        {
            var excludedPermissions = new List<string>() { "DATABASE", "DOMAIN", "AREA" };
            return await GetUsersAndGroupsPermissions(glossaryId, excludedPermissions);
        }
        public async Task<IEnumerable<PermittedUserDTO>> GetUsersAndGroupsDomainPermissions(int domainId)
        {
            var excludedPermissions = new List<string>() { "DATABASE", "GLOSSARY", "AREA" };
            return await GetUsersAndGroupsPermissions(domainId, excludedPermissions);
        }
        public async Task<IEnumerable<PermittedUserDTO>> GetUsersAndGroupsAreaPermissions(int areaId)
        {
            var excludedPermissions = new List<string>() { "DATABASE", "GLOSSARY", "DOMAIN" };
            return await GetUsersAndGroupsPermissions(areaId, excludedPermissions);
        }
        /// <summary>
        /// domainId carries whichever database, glossary, domain or area id the wrapper received;
        /// all four wrappers reach the same query service method.
        /// </summary>
        private async Task<IEnumerable<PermittedUserDTO>> GetUsersAndGroupsPermissions(int domainId, List<string> excludedPermissions)
        {
            var permissions = await permissionsQueryService.GetUsersAndGroupsDatabasePermissionsWithRoles(domainId,
                excludedPermissions).ToListAsync();
            return permittedUserMapper.Map(permissions);
        }

        /// <summary>
        /// Uses the group query when userId is 0 and the user-and-group query otherwise, in which
        /// case groupId is ignored. The projection stays on IQueryable, and its four members match
        /// the other two helpers so callers can Concat the three.
        /// </summary>
        private IQueryable<ContainerPermissionsDTO> GetUserAndGroupPermittedDataSources(int userId, int groupId = 0)
        {
            var typesToInclude = new List<string> { "GLOSSARY", "DATABASE", "REPORTING" };
            return (userId == 0 ? permissionsQueryService.GetGroupPermittedDataSources(groupId, typesToInclude) : permissionsQueryService.GetUserAndGroupPermittedDataSources(userId, typesToInclude))
                 .Select(x => new ContainerPermissionsDTO
                 {
                     ContainerId = x.DatabaseId,
                     Class = Convert.ToString(x.Class),
                     Title = Convert.ToString(x.Title),
                     Type = Convert.ToString(x.Type)
                 });
        }

        private IQueryable<ContainerPermissionsDTO> GetUserAndGroupPermittedDomains(int userId, int groupId = 0)
        {
            var typesToInclude = new List<string> { "DOMAIN" };
            // Class is the fixed domain type string rather than a column value, and ContainerId
            // comes from DomainId.
            return (userId == 0 ? permissionsQueryService.GetGroupPermittedDomains(groupId, typesToInclude) : permissionsQueryService.GetUserAndGroupPermittedDomains(userId, typesToInclude))
                 .Select(x => new ContainerPermissionsDTO
                 {
                     ContainerId = x.DomainId,
                     Class = Convert.ToString(SharedObjectTypeEnum
                        .TypeToString(SharedObjectTypeEnum.ObjectType.Domain)),
                     Title = Convert.ToString(x.Title),
                     Type = Convert.ToString(x.Type)
                 });
        }
        private IQueryable<ContainerPermissionsDTO> GetUserAndGroupPermittedAreas(int userId, int groupId = 0)
        {
            var typesToInclude = new List<string> { "AREA" };
            // Mirrors the domain helper with AreaId and the area type string. Type is always null
            // here, and the cast selects the string overload of Convert.ToString.
            return (userId == 0 ? permissionsQueryService.GetGroupPermittedAreas(groupId, typesToInclude) : permissionsQueryService.GetUserAndGroupPermittedAreas(userId, typesToInclude))
                 .Select(x => new ContainerPermissionsDTO
                 {
                     ContainerId = x.AreaId,
                     Class = Convert.ToString(SharedObjectTypeEnum
                         .TypeToString(SharedObjectTypeEnum.ObjectType.Area)),
                     Title = Convert.ToString(x.Title),
                     Type = Convert.ToString((string)null)
                 });
        }
    }
}

/*
 * Reads repository users and their permissions, using Entity Framework queries from
 * IUsersQueryService plus one raw SQL check against SQL Server's role catalog views. List and grid
 * reads turn Licenses rows into UserDTO objects through UserDTOBuilder. Grid reads hand an
 * IQueryable to Sieve, so filtering, sorting and paging run in the database. Each grid method has
 * a count method that builds the same source but applies filtering only, so the count covers all
 * matches rather than one page. Permission reads validate the user id and then pass the work to a
 * PermissionsService that shares this service's RepositoryDbContext.
 */
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Helpers.Features.Licenses;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.Repository.Services.Features.Users.Builders;
using Brivitro.Repository.Services.Features.Users.DTO;
using Brivitro.Repository.Services.Interfaces.Validation;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Services;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Sieve.Models;
using Sieve.Services;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Services
{
    public class UsersService : BaseService, IUsersService
    {
        private const string ADMINS_ROLE = "admins";
        private const string DB_OWNER_ROLE = "db_owner";
        private const string SYS_ADMIN = "sysadmin";
        private const string USER_NAME_PARAMETER_NAME = "user_name";
        private readonly PermissionsService permissionsService;
        private readonly IUsersQueryService usersQueryService;
        private readonly IValidationService userValidationService;
        private readonly ICurrentUserService currentUserService;
        private readonly IGroupsReadService groupsReadService;
        private readonly ISieveProcessor sieveProcessor;

        public UsersService(RepositoryDbContext repositoryContext,
            IOptionsSnapshot<DefaultConnection> defaultConnection,
            IUsersQueryService usersQueryService,
            IUserValidationService validationService,
            ICurrentUserService currentUserService,
            IPermissionsQueryService permissionsQueryService,
            IGroupsReadService groupsReadService,
            ISieveProcessor sieveProcessor) : base(repositoryContext)
        {
            // Read from the options snapshot once, at construction; IsAdmin opens its own
            // SqlConnection with this string instead of going through the EF context.
            this.ConnectionString = defaultConnection.Value.ConnectionString;
            this.usersQueryService = usersQueryService;
            this.userValidationService = validationService;
            this.currentUserService = currentUserService;
            // Built here rather than injected, so it queries through the same RepositoryDbContext
            // instance as this service.
            this.permissionsService = new PermissionsService(repositoryContext, permissionsQueryService);
            this.groupsReadService = groupsReadService;
            this.sieveProcessor = sieveProcessor;
        }

        public string ConnectionString { get; }

        /// <summary>
        /// Returns true when the user belongs to the admins or db_owner database role, or to the
        /// sysadmin server role; a name with no such membership, or no matching principal at all,
        /// gives false.
        /// </summary>
        public async Task<bool> IsAdmin(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();

                // Both halves of the UNION return the same two columns. Forcing DATABASE_DEFAULT
                // collation gives them one collation, because the database and server catalog
                // views can differ and UNION would then fail with a collation conflict.
                string checkRole = @"SELECT 
                                [U].[name] COLLATE DATABASE_DEFAULT AS [user_name],
                                [RNames].[name] COLLATE DATABASE_DEFAULT AS [role_name]
                            FROM [sys].[database_principals] AS [U]
                            JOIN [sys].[database_role_members] AS [R] ON [U].[principal_id] = [R].[member_principal_id]
                            JOIN [sys].[database_principals] AS [RNames] ON [R].[role_principal_id] = [RNames].[principal_id]
                            WHERE [U].[name] = @user_name and ([RNames].[name] = 'admins' or [RNames].[name] = 'db_owner')
                            UNION
                            SELECT 
                                [U].[name] COLLATE DATABASE_DEFAULT AS [user_name],
                                [RNames].[name] COLLATE DATABASE_DEFAULT AS [role_name]
                            FROM [sys].[server_principals] AS [U]
                            JOIN [sys].[server_role_members] AS [R] ON [U].[principal_id] = [R].[member_principal_id]
                            JOIN [sys].[server_principals] AS [RNames] ON [R].[role_principal_id] = [RNames].[principal_id]
                            WHERE [U].[name] = @user_name and [RNames].[name] = 'sysadmin'";

                List<string> result = new List<string>();

                using (SqlCommand checkRoleCommand = new SqlCommand(checkRole, connection))
                {
                    // The user name is bound as an NVarChar parameter rather than written into the
                    // SQL text, and the same parameter serves both WHERE clauses.
                    checkRoleCommand.Parameters.Add(USER_NAME_PARAMETER_NAME, SqlDbType.NVarChar).Value = userName;

                    SqlDataReader reader = await checkRoleCommand.ExecuteReaderAsync();

                    while (reader.Read())
                    {
                        // Only the number of rows matters here; a user in both admins and db_owner
                        // yields two rows and still counts as admin.
                        result.Add(reader.GetString(0));
                    }

                    return result.Count > 0;
                }
            }
        }

        /// <summary>
        /// Loads the chosen query, then builds DTOs and sorts them by DisplayName in memory; the
        /// returned sequence is deferred, so each enumeration rebuilds and re-sorts the DTOs.
        /// </summary>
        public async Task<IEnumerable<UserDTO>> GetUsers(int? groupId = null)
        {
            List<EntityFrameworkModel.Models.Licenses> users = new List<EntityFrameworkModel.Models.Licenses>();
            if (groupId != null)
            {
                users = await usersQueryService.GetUsersByGroupId(groupId.Value).ToListAsync();
            }
            else
            {
                users = await usersQueryService.GetUsers().ToListAsync();
            }
            return users.Select(x =>
                {
                    return new UserDTOBuilder().Build(x);
                })
                .OrderBy(x => x.DisplayName);
        }

        /// <summary>
        /// Sieve's Apply filters, sorts and pages the IQueryable, so only the requested page is
        /// loaded before it is mapped to UserDTO.
        /// </summary>
        public async Task<CollectionDTO<UserDTO>> GetUsersDataGridAsync(SieveModel sieveModel, int? groupId = null, CancellationToken ct = default)
        {
            var source = GetUsersDataGridSource(groupId);

            return new CollectionDTO<UserDTO>((await sieveProcessor.Apply(sieveModel, source).ToListAsync(ct))
                .Select(x =>
                    {
                        return new UserDTOBuilder().Build(x);
                    }));
        }

        /// <summary>
        /// Uses ApplyFiltering only, with no sorting or paging, so it counts every row that matches
        /// the filters for the same groupId, e.g. 230 matches even when a page holds 20.
        /// </summary>
        public async Task<int> GetUsersDataGridCountAsync(SieveModel sieveModel, int? groupId = null, CancellationToken ct = default)
        {
            var source = GetUsersDataGridSource(groupId);

            return await sieveProcessor.ApplyFiltering(sieveModel, source).CountAsync(ct);
        }

        /// <summary>
        /// Same flow as GetUsersDataGridAsync, but over GetDeletedUsers and with no group filter.
        /// </summary>
        public async Task<CollectionDTO<UserDTO>> GetDeletedUsersDataGridAsync(SieveModel sieveModel, CancellationToken ct = default)
        {
            var source = usersQueryService.GetDeletedUsers();

            return new CollectionDTO<UserDTO>((await sieveProcessor.Apply(sieveModel, source).ToListAsync(ct))
                .Select(x =>
                    {
                        return new UserDTOBuilder().Build(x);
                    }));
        }

        public async Task<int> GetDeletedUsersDataGridCountAsync(SieveModel sieveModel, CancellationToken ct = default)
        {
            var source = usersQueryService.GetDeletedUsers();

            return await sieveProcessor.ApplyFiltering(sieveModel, source).CountAsync(ct);
        }

        /// <summary>
        /// Loads the user record for currentUserService.Id and passes that same id to
        /// groupsReadService as filterProperty; the two reads run one after the other.
        /// </summary>
        public async Task<UserWithGroupsDTO> GetCurrentUser()
        {
            UserWithGroupsDTO result = new UserWithGroupsDTO()
            {
                User = await this.GetUser(this.currentUserService.Id),
                Groups = await groupsReadService.GetCollection(filterProperty: this.currentUserService.Id)
            };

            return result;
        }

        /// <summary>
        /// Validation runs first, so an invalid id stops the call before any permissions query
        /// runs; the loaded permission rows are then split into repository-wide and per-object
        /// permissions.
        /// </summary>
        public async Task<PermissionsDTO> GetUserPermissions(int id)
        {
            await userValidationService.Validate(id);

            List<EntityFrameworkModel.Models.Permissions> permissionsResult = await permissionsService.GetPermissionsByUserId(id);

            var repositoryPermissionsResult = permissionsService.GetRepositoryPermissions(permissionsResult);

            var objectPermissions = await permissionsService.GetObjectPermissions(permissionsResult);

            return new PermissionsDTO(repositoryPermissionsResult, objectPermissions);
        }

        public async Task<UserDTO> GetUser(int id)
        {
            // FirstOrDefaultAsync yields null when no row matches; the validation service receives
            // both the row and the requested id before the builder runs.
            EntityFrameworkModel.Models.Licenses user = await usersQueryService.GetUser(id).FirstOrDefaultAsync();

            userValidationService.Validate(user, id);

            UserDTOBuilder builder = new UserDTOBuilder();

            return builder.Build(user);
        }

        /// <summary>
        /// A null groupId selects all users, otherwise only members of that group. The page and
        /// count methods both use this, so they see the same rows.
        /// </summary>
        private IQueryable<EntityFrameworkModel.Models.Licenses> GetUsersDataGridSource(int? groupId = null)
        {
            if (groupId != null)
            {
                return usersQueryService.GetUsersByGroupId(groupId.Value);
            }
            return usersQueryService.GetUsers();
        }
    }
}

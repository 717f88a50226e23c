/*
 * Read-side queries over users (Licenses rows) and their group links. Most of them return an
 * unexecuted IQueryable, so callers can add paging or projection before any SQL runs. One of them
 * runs raw SQL against a server catalog view to check whether a login name exists on the server.
 */
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services.Queries;

public class UsersQueryService : BaseService, IUsersQueryService
{
    public UsersQueryService(RepositoryDbContext repositoryContext)
        : base(repositoryContext)
    {
    }

    public IQueryable<Licenses> GetUser(int id)
    {
        // Deleted != true also keeps rows whose Deleted is null, and EF Core preserves that null
        // handling in the SQL translation.
        return RepositoryContext.Licenses.Where(x => x.LicenseId == id && x.Deleted != true);
    }

    public async Task<Licenses> GetDeletedUser(int id)
    {
        // Resolves to null when no deleted user has that id.
        return await RepositoryContext.Licenses.Where(x => x.LicenseId == id && x.Deleted == true).FirstOrDefaultAsync();
    }

    public IQueryable<Licenses> GetUsers()
    {
        return RepositoryContext.Licenses.Where(x => x.Deleted != true).OrderBy(x => x.Login);
    }

    public IQueryable<Licenses> GetDeletedUsers()
    {
        return RepositoryContext.Licenses.Where(x => x.Deleted == true).OrderBy(x => x.Login);
    }

    public IQueryable<Licenses> GetUsersByGroupId(int id)
    {
        return RepositoryContext.UsersUserGroups
            .Include(x => x.User)
            .Where(x => x.UserGroupId == id)
            .Select(x => x.User)
            .OrderBy(x => x.Login);
    }

    public IQueryable<bool> IsDatabaseLogin(string login)
    {
        // The login is passed as a SqlParameter rather than concatenated. The count comes back as
        // a single row, and the caller must enumerate the result to run the query.
        var isDatabaseLoginQuery = @"SELECT COUNT(*) AS result
                            FROM [sys].[server_principals] AS [U]
							WHERE [U].[name] = @user_name";
        return RepositoryContext.IntResult.FromSqlRaw(isDatabaseLoginQuery, new SqlParameter("user_name", login))
            .Select(x => x.Result > 0);
    }
}

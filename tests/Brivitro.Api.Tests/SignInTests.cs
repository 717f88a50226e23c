/*
 * Sign-in through /api/Login is tested with real database logins. SignInTests creates two roles
 * that share one password, puts the second into bob's group, and recalculates permissions. It then
 * signs in with a wrong password, as the first user, and as the later user. It checks that only
 * the first successful sign-in gains repository roles, that the later user gets only what the
 * group allows, and that every attempt leaves a session row. FirstSignInTests signs in to an empty
 * repository with the credentials of the fixture's own connection string.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Brivitro.Api.Tests;

/// <summary>
/// The sign-in with a repository login and its password: on the stand-in a login is a PostgreSQL role, which the
/// test makes (and drops) for two users of its own. The seed has no session, so the test's first sign-in is the
/// repository's first (this class holds no other test).
/// </summary>
public class SignInTests(SeedA api) : IClassFixture<SeedA>
{
    [Fact]
    public async Task Only_the_first_sign_in_of_a_repository_grants_its_roles_and_every_attempt_is_recorded()
    {
        // Random 8-hex suffixes keep the role names unique between runs, since PostgreSQL roles
        // belong to the server rather than to one database. They contain only lowercase letters,
        // digits and "_", so they can be placed in the SQL unquoted.
        string first = "signin_" + Guid.NewGuid().ToString("N")[..8], later = "signin_" + Guid.NewGuid().ToString("N")[..8];
        const string password = "Sign-in-Password-1";
        using var context = api.Database.NewContext();
        // The roles are created before the try, so if this statement fails there is nothing for
        // the finally block to drop.
        await context.Database.ExecuteSqlRawAsync($"CREATE ROLE {first} LOGIN PASSWORD '{password}'; CREATE ROLE {later} LOGIN PASSWORD '{password}'");
        try
        {
            // The later user is in bob's group, which may view database 1 only.
            context.Licenses.Add(new Licenses
            {
                Login = later, Source = "REPOSITORY", Guid = Guid.NewGuid(), CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow,
                UsersUserGroups = { new UsersUserGroups { UserGroupId = 2, CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow } },
            });
            await context.SaveChangesAsync();
            // Permissions are recalculated after the licence row is saved, so the later user's
            // group rights exist before the sign-in.
            await api.Send(services => services.GetRequiredService<IPermissionRecalculationService>().RecalculateAll());
            // This client carries no token and is used only to post logins.
            var client = api.Server.CreateClient();
            // Signs in with loginMethod 0 and fails the test on any refusal. It returns a new
            // client that sends the answered authenticationResult.token as its bearer token.
            async Task<HttpClient> SignIn(string login)
            {
                var signedIn = await client.PostAsJsonAsync("/api/Login", new { login, password, loginMethod = 0 });
                signedIn.EnsureSuccessStatusCode();
                using var result = JsonDocument.Parse(await signedIn.Content.ReadAsStringAsync());
                var user = api.Server.CreateClient();
                user.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", result.RootElement.GetProperty("authenticationResult").GetProperty("token").GetString());
                return user;
            }

            // The refused attempt also writes a FAIL session, which is the first row expected at
            // the end.
            var refused = await client.PostAsJsonAsync("/api/Login", new { login = first, password = "wrong", loginMethod = 0 });
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Contains("Invalid user name or password.", await refused.Content.ReadAsStringAsync());

            var firstUser = await SignIn(first);
            // The first successful sign-in of the repository gives the first user repository roles
            // 1 and 2, read back by the same context.
            Assert.Equal(new[] { 1, 2 }, context.Permissions.Where(x => x.User.Login == first && x.ObjectType == "REPOSITORY").Select(x => x.RoleId).OrderBy(x => x).ToArray());
            Assert.True(await firstUser.GetFromJsonAsync<bool>("/api/KeywordProcessing/hasPermission"));

            var laterUser = await SignIn(later);
            // The later user gets no permission row of their own, so their access comes only from
            // group 2.
            Assert.False(context.Permissions.Any(x => x.User.Login == later));
            // Group 2 does not allow listing custom fields, so the answer is 403.
            Assert.Equal(HttpStatusCode.Forbidden, (await laterUser.GetAsync("/api/CustomFields/all")).StatusCode);

            // Ordered by SessionId, the rows show the failed attempt, then the first user's
            // success, then the later user's.
            Assert.Equal(new[] { first + " FAIL", first + " OK", later + " OK" },
                context.Sessions.Where(x => x.Login == first || x.Login == later).OrderBy(x => x.SessionId).Select(x => x.Login + " " + x.Status).ToArray());
        }
        finally
        {
            // IF EXISTS lets the drop run even when a role is already gone, and the finally block
            // runs it even when an assertion failed.
            await context.Database.ExecuteSqlRawAsync($"DROP ROLE IF EXISTS {first}; DROP ROLE IF EXISTS {later}");
        }
    }
}

/// <summary>A new repository (no seed): its first sign-in, with the repository's own login, is let in.</summary>
public class FirstSignInTests(NoSeed api) : IClassFixture<NoSeed>
{
    [Fact]
    public async Task The_first_sign_in_to_a_new_repository_answers_tokens_that_may_view_documentation()
    {
        // SqlConnectionStringBuilder splits the fixture's connection string into keys, giving the
        // repository's own user id and password.
        var login = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(api.Database.ConnectionString);
        var signedIn = await api.Server.CreateClient().PostAsJsonAsync("/api/Login", new { login = login.UserID, password = login.Password, loginMethod = 0 });
        Assert.Equal(HttpStatusCode.OK, signedIn.StatusCode);
        using var result = JsonDocument.Parse(await signedIn.Content.ReadAsStringAsync());
        var user = api.Server.CreateClient();
        user.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", result.RootElement.GetProperty("authenticationResult").GetProperty("token").GetString());
        // A 200 on the data-classification menu shows the token answered by the first sign-in is
        // accepted for documentation reads.
        Assert.Equal(HttpStatusCode.OK, (await user.GetAsync("/api/Menus/data-classification")).StatusCode);
    }
}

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
/// The sign-in with a repository login and its password: on the stand-in the login is a PostgreSQL role, which the
/// test makes (and drops) for a user of its own, Admin on the repository.
/// </summary>
public class SignInTests(SeedA api) : IClassFixture<SeedA>
{
    [Fact]
    public async Task A_repository_login_gets_a_token_the_api_accepts_and_a_wrong_password_is_refused()
    {
        string login = "signin_" + Guid.NewGuid().ToString("N")[..8];
        const string password = "Sign-in-Password-1";
        using var context = api.Database.NewContext();
        await context.Database.ExecuteSqlRawAsync($"CREATE ROLE {login} LOGIN PASSWORD '{password}'");
        try
        {
            context.Licenses.Add(new Licenses
            {
                Login = login, Source = "REPOSITORY", Guid = Guid.NewGuid(), CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow,
                Permissions = { new Permissions { ObjectType = "REPOSITORY", RoleId = 1, UserType = "USER", CreationDate = DateTime.UtcNow, LastModificationDate = DateTime.UtcNow } },
            });
            await context.SaveChangesAsync();
            await api.Send(services => services.GetRequiredService<IPermissionRecalculationService>().RecalculateAll());
            var client = api.Server.CreateClient();

            var refused = await client.PostAsJsonAsync("/api/Login", new { login, password = "wrong", loginMethod = 0 });
            Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
            Assert.Contains("Invalid user name or password.", await refused.Content.ReadAsStringAsync());

            var signedIn = await client.PostAsJsonAsync("/api/Login", new { login, password, loginMethod = 0 });
            signedIn.EnsureSuccessStatusCode();
            using var result = JsonDocument.Parse(await signedIn.Content.ReadAsStringAsync());
            string token = result.RootElement.GetProperty("authenticationResult").GetProperty("token").GetString();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            Assert.True(await client.GetFromJsonAsync<bool>("/api/KeywordProcessing/hasPermission"));
        }
        finally
        {
            await context.Database.ExecuteSqlRawAsync($"DROP ROLE IF EXISTS {login}");
        }
    }
}

/*
 * ValidateAsync rejects a blank user name first, then branches on the login method and reports
 * every outcome as a Result rather than throwing. A code sign-in is checked and then marked used
 * through the access-code service. A SQL sign-in is proven by opening a connection. The
 * Windows-style methods always fail, with an error that depends on the name's format.
 */
using Brivitro.Persistence.Common.Errors;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.AccessCode.Interfaces;
using Brivitro.Repository.Services.Features.Configuration.Enums;
using Brivitro.Repository.Services.Features.Login.Interfaces;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Options;

namespace Brivitro.Repository.Services.Features.Login.Services;

/// <summary>
/// Checks the credentials of a standard (non-SSO) sign-in before a session is made: a one-time code
/// against the codes mailed to the address, a repository (SQL) login by connecting to the repository
/// server with it. Windows and Active Directory accounts need a domain controller, which this host
/// does not reach; the other methods sign in through their identity provider, not here.
/// </summary>
public class LoginValidator : ILoginValidator
{
    private readonly ILoginAccessCodesService loginAccessCodesService;
    private readonly IOptionsSnapshot<DefaultConnection> defaultConnection;

    public LoginValidator(ILoginAccessCodesService loginAccessCodesService, IOptionsSnapshot<DefaultConnection> defaultConnection)
    {
        this.loginAccessCodesService = loginAccessCodesService;
        this.defaultConnection = defaultConnection;
    }

    public async Task<Result> ValidateAsync(LoginMethodEnum.Enum loginMethod, string username, string password, CancellationToken ct)
    {
        if (string.IsNullOrWhiteSpace(username))
        {
            return Unauthorized();
        }

        switch (loginMethod)
        {
            case LoginMethodEnum.Enum.Code:
                if (!await loginAccessCodesService.IsCodeValid(password, username, ct))
                {
                    return Unauthorized();
                }

                // Reached only after the check passes, so a failed attempt leaves the code as it
                // was, free for another try.
                await loginAccessCodesService.SetAsUsed(password, ct);
                return Result.Success();
            case LoginMethodEnum.Enum.SqlServer:
                return await ValidateSqlLogin(username, password, ct);
            case LoginMethodEnum.Enum.ActiveDirectory:
            case LoginMethodEnum.Enum.LocalWindows:
                // A name without a backslash, such as "jdoe", gets the name-format error, while
                // "CORP\jdoe" gets the server-down error.
                if (!username.Contains('\\'))
                {
                    return Result.Failure(new ApplicationError(ApplicationErrors.WINDOWS_AUTH_NAME_FORMAT_EXCEPTION, "The user name must be given as DOMAIN\\user."));
                }

                return Result.Failure(new ApplicationError(ApplicationErrors.PRINCIPAL_SERVER_DOWN_EXCEPTION, "No domain controller can be reached."));
            default:
                return Result.Failure(new ApplicationError(ApplicationErrors.NOT_SUPPORTED, "The login method does not sign in with a password."));
        }
    }

    private async Task<Result> ValidateSqlLogin(string username, string password, CancellationToken ct)
    {
        // Keeps the server and other settings of the repository connection string and swaps in SQL
        // authentication with the given credentials. A null password becomes an empty string.
        var builder = new SqlConnectionStringBuilder(defaultConnection.Value.ConnectionString)
        {
            IntegratedSecurity = false,
            UserID = username,
            Password = password ?? string.Empty
        };

        try
        {
            await using var connection = new SqlConnection(builder.ConnectionString);
            // A successful open is the credential check, and the connection is disposed right
            // away. Only SqlException maps to Unauthorized; other failures, such as cancellation,
            // propagate to the caller.
            await connection.OpenAsync(ct);
            return Result.Success();
        }
        catch (SqlException)
        {
            return Unauthorized();
        }
    }

    private static Result Unauthorized()
        => Result.Failure(new ApplicationError(ApplicationErrors.UNAUTHORIZED_EXCEPTION, "Invalid user name or password."));
}

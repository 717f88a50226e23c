/*
 * A base SignalR hub whose Authorize method signs in a connection using a JWT passed as an
 * argument. The token is written into the request's Authorization header and checked by the
 * default authentication scheme. On success the connection joins a group named by the user id and
 * is flagged for AuthenticationHubFilter.
 */
using Brivitro.UserContext.Features.User;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.SignalR;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Exceptions;
using Brivitro.Shared.Enums;

namespace Brivitro.Api.Hubs;

public class BaseHub : Hub
{
    public const string IS_AUTHENTICATED_KEY = "isAuthenticated";

    private readonly IAuthenticationService authenticationService;

    public BaseHub(IAuthenticationService authenticationService)
    {
        this.authenticationService = authenticationService;
    }

    public async Task Authorize(string jwt)
    {
        var requestContext = Context.GetHttpContext()!;
        requestContext.Request.Headers.Authorization = "Bearer " + jwt;

        var auth = await authenticationService.AuthenticateAsync(requestContext, null);
        // The user id is read before Succeeded is checked, and a zero id counts as a failure.
        var userId = JWTService.GetUserId(auth.Principal);
        if (auth.Succeeded && userId != 0)
        {
            await CreateOneUserGroup(userId);
            Context.Items.Add(IS_AUTHENTICATED_KEY, true);
        }
        else
        {
            // The header is cleared before throwing, so the rejected token does not stay on the
            // request.
            requestContext.Request.Headers.Authorization = default;
            throw new UnauthorizedException();
        }
    }

    private Task CreateOneUserGroup(int userId)
    {
        return Groups.AddToGroupAsync(Context.ConnectionId, 
            userId.ToString());
    }
}

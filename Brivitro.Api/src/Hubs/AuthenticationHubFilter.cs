/*
 * A hub filter that lets the Authorize method through and rejects every other hub method with
 * UnauthorizedException. A call is allowed only if the connection's items hold a true value under
 * BaseHub.IS_AUTHENTICATED_KEY, which BaseHub.Authorize sets.
 */
using Microsoft.AspNetCore.SignalR;
using System;
using System.Threading.Tasks;
using Brivitro.UserContext.Features.User;
using Microsoft.Extensions.Primitives;
using Brivitro.Repository.Services.Exceptions;

namespace Brivitro.Api.Hubs;

public class AuthenticationHubFilter : IHubFilter
{
    public ValueTask<object?> InvokeMethodAsync(HubInvocationContext invocationContext, 
        Func<HubInvocationContext, ValueTask<object?>> next)
    {
        if (invocationContext.HubMethodName == "Authorize")
            return next(invocationContext);

        object? ctxIsAuth;
        // The flag is parsed from its string form, so a stored boolean true and the string "True"
        // both pass.
        if (invocationContext.Context.Items.TryGetValue(BaseHub.IS_AUTHENTICATED_KEY, out ctxIsAuth) 
            && bool.TryParse(ctxIsAuth?.ToString(), out bool isAuthenticated)
            && isAuthenticated)
        {
            return next(invocationContext);
        }

        throw new UnauthorizedException();
    }
}

/*
 * Holds the current user's login and id, either given directly or read from the JWT of an HTTP
 * request.
 */
using Microsoft.AspNetCore.Http;

namespace Brivitro.UserContext.Features.User
{
	public class BaseCurrentUserService : IBaseCurrentUserService
	{
		public string Login { get; }
		public int Id { get; }
		public bool IsApiClient { get; protected set; } = false;

		public BaseCurrentUserService(string login, int id)
		{
			Login = login;
			Id = id;
		}

		public BaseCurrentUserService(IHttpContextAccessor httpContextAccessor)
		{
			// Without an Authorization header or an access_token query key, Login stays null and
			// Id stays 0. IsApiClient stays false unless a subclass sets it.
			if (httpContextAccessor?.HttpContext?.Request?.Headers.ContainsKey(JWTService.AUTHORIZATION_HEADER) == true ||
					httpContextAccessor?.HttpContext?.Request?.Query.ContainsKey(JWTService.SIGNAL_R_AUTHORIZATION_QUERY) == true)
			{
				var request = httpContextAccessor.HttpContext.Request;
				Login = JWTService.GetLogin(request);
				Id = JWTService.GetUserId(request);
			}
		}
	}
}

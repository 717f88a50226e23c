/*
 * Static helpers that pull the bearer token from a request's Authorization header, decode it with
 * JwtSecurityTokenHandler and read its claims: nameid, unique_name, the numeric id and role
 * values. A missing header or token gives an empty string, 0 or an empty list.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;

namespace Brivitro.UserContext.Features.User
{
	public static class JWTService
	{
		public const string API_CLIENT_KEY = "API_CLIENT";
		public const string AUTHORIZATION_HEADER = "Authorization";
		public const string SIGNAL_R_AUTHORIZATION_QUERY = "access_token";
		public const string ID_CLAIM = "id";
		private const string ROLE_CLAIM = "role";
		/// <summary>
		/// Seven characters: the length of "Bearer " including its trailing space.
		/// </summary>
		private static readonly int prefixLength = "Bearer ".Length;

		public static string GetIdentifier(string jwt)
		{
			var token = GetToken(jwt);
			return token?.Claims.FirstOrDefault(x => x.Type.Equals("nameid"))?.Value ?? string.Empty;
		}

		public static string GetIdentifier(HttpRequest request)
		{
			return GetIdentifier(GetJwt(request));
		}

		public static string GetLogin(HttpRequest request)
		{
			var token = GetToken(request);
			return token?.Claims.FirstOrDefault(x => x.Type.Equals("unique_name"))?.Value ?? string.Empty;
		}

		public static int GetUserId(HttpRequest request)
		{
			return GetUserId(GetToken(request)?.Claims);
		}

		public static int GetUserId(ClaimsPrincipal principal)
		{
			return GetUserId(principal?.Claims);
		}

		public static IEnumerable<string> GetApiClientRoleActions(HttpRequest request)
		{
			var token = GetToken(request);

			return token?.Claims.Where(c => c.Type.Equals(ROLE_CLAIM) && c.Value != null).Select(c => c.Value)
				?? Array.Empty<string>();
		}

		private static JwtSecurityToken GetToken(string jwt)
		{
			if (string.IsNullOrEmpty(jwt))
			{
				return null;
			}

			var handler = new JwtSecurityTokenHandler();
			// ReadJwtToken throws when the string is not a well-formed JWT. Only null or empty
			// input returns null.
			return handler.ReadJwtToken(jwt);
		}

		private static JwtSecurityToken GetToken(HttpRequest request)
		{
			return GetToken(GetJwt(request));
		}

		private static string GetJwt(HttpRequest request)
		{
			if (!request.Headers.ContainsKey(AUTHORIZATION_HEADER))
			{
				return null;
			}
			// Takes the first header value that starts with "Bearer" and is longer than the
			// prefix. For example, "Bearer abc.def.ghi" yields "abc.def.ghi" once the first seven
			// characters are cut.
			var token = request.Headers
				.FirstOrDefault(x => x.Key.Equals(AUTHORIZATION_HEADER)).Value
				.FirstOrDefault(x => x.StartsWith("Bearer") && x.Length > prefixLength);

			if (string.IsNullOrEmpty(token))
			{
				return null;
			}

			string bearerString = token;
			int beginKey = prefixLength;
			
			return bearerString[beginKey..];
		}
		private static int GetUserId(IEnumerable<Claim> claims)
		{
			if (claims == null)
			{
				return 0;
			}
			var id = claims.FirstOrDefault(x => x.Type.Equals(ID_CLAIM))?.Value;
			// A missing or non-numeric id claim leaves result at 0, which callers then get as the
			// user id.
			int.TryParse(id, out var result);

			return result;
		}
	}
}

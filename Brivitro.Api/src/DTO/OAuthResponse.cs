/*
 * Immutable record of a login, a URL, a JWT, a user token and an optional user id, where every
 * property is init-only.
 */
using System;

namespace Brivitro.Api.DTO;

public record OAuthResponse(string Login, string Url, string Jwt, Guid? UserToken, int? UserId)
{
	public string Login { get; init; } = Login;
	public string Url { get; init; } = Url;

	/// <summary>JWT token</summary>
	public string Jwt { get; init; } = Jwt;

	/// <summary>Repository user token</summary>
	public Guid? UserToken { get; init; } = UserToken;

	public int? UserId { get; init; } = UserId;

	/// <summary>
	/// Built once and shared by all callers; its init-only properties keep it from being changed.
	/// </summary>
	public static OAuthResponse Empty { get; } = new OAuthResponse(string.Empty, string.Empty, string.Empty, Guid.Empty, null);
}

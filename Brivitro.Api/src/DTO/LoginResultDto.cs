/*
 * Carries a login outcome: the login name, authentication result, registration data and an
 * optional user id, with all but the id settable after construction.
 */
using System.Text.Json.Serialization;
using Brivitro.Repository.Services.DTO.Users;

namespace Brivitro.Api.DTO;

public record LoginResultDto(string Login, AuthenticationResultDTO AuthenticationResult,
	RegistrationData RegistrationData, int? UserId)
{
	/// <summary>
	/// Chains all four values as null so that an instance can be filled through an object
	/// initializer.
	/// </summary>
	public LoginResultDto() : this(null, null, null, null)
	{
	}

	public int? UserId { get; init; } = UserId;
	public RegistrationData RegistrationData { get; set; } = RegistrationData;
	public string Login { get; set; } = Login;
	public AuthenticationResultDTO AuthenticationResult { get; set; } = AuthenticationResult;
};

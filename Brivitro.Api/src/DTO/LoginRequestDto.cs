using Brivitro.Repository.Services.Features.Configuration.Enums;

namespace Brivitro.Api.DTO;

/// <summary>
/// A sign-in with a login and its password (or a mailed one-time code), by the chosen login method.
/// </summary>
public record LoginRequestDto(string Login, string Password, LoginMethodEnum.Enum LoginMethod);

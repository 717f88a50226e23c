/*
 * Input for creating a user. Of its fields, only ExternalId is declared nullable.
 */
namespace Brivitro.Repository.Services.Features.Permissions.Users.DTO;

public class UserCreateDTO
{
    public string Login { get; set; }
    public string DisplayName { get; set; }
    public string Source { get; set; }
    public string? ExternalId { get; set; }
}

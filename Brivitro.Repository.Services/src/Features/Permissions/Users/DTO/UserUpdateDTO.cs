using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.Services.Features.Permissions.Users.DTO;

/// <summary>
/// A user update also carries email and avatar, and avatar changes only when UpdateAvatar is true.
/// </summary>
public class UserUpdateDTO : UserCreateDTO
{
    /// <summary>
    /// The range check rejects negative ids.
    /// </summary>
    [Range(0, int.MaxValue)]
    public int Id { get; set; }
    public string Email { get; set; }
    public string? Avatar { get; set; }
    // is false if avatar hasn't been updated, if true avatar update is needed / should be executed
    public bool UpdateAvatar { get; set; }
}

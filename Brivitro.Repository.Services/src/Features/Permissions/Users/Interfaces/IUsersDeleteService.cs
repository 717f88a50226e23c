namespace Brivitro.Repository.Services.Features.Permissions.Users.Interfaces;

/// <summary>
/// Removes users softly so they can be restored later.
/// </summary>
public interface IUsersDeleteService
{
	/// <summary>
	/// Deletes user from repository database and from statistics database.
	/// </summary>
	Task SoftDelete(int id);
}

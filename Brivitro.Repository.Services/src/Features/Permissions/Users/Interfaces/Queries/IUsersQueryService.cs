using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Queries
{
	/// <summary>
	/// User queries; users are stored as Licenses entities.
	/// </summary>
	public interface IUsersQueryService
	{
		/// <summary>
		/// Returns queryable object with all not deleted user
		/// </summary>
		/// <returns>Queryable object with all not deleted empty users</returns>
		IQueryable<Licenses> GetUsers();
		/// <summary>
		/// Returns queryable object with all deleted users
		/// </summary>
		/// <returns>Queryable object with all deleted users</returns>
		IQueryable<Licenses> GetDeletedUsers();
		/// <summary>
		/// Async and returns an entity rather than a query.
		/// </summary>
		Task<Licenses> GetDeletedUser(int id);
		IQueryable<Licenses> GetUser(int id);
		/// <summary>
		/// Returns queryable object with users
		/// </summary>
		/// <param name="id">Group id</param>
		/// <returns>Queryable object with users</returns>
		IQueryable<Licenses> GetUsersByGroupId(int id);
		/// <summary>
		/// Returns a query that yields whether the login is a database login.
		/// </summary>
		IQueryable<bool> IsDatabaseLogin(string login);
	}
}

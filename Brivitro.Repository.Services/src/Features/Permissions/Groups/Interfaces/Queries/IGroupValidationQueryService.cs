using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;

/// <summary>
/// Lookups that back the group validation rules.
/// </summary>
public interface IGroupValidationQueryService
{
    /// <summary>
    /// Return true if there is group with given name.
    /// Can be used in Create and Edit to check if given name is unique
    /// </summary>
    /// <param name="name">Name to check for</param>
    /// <param name="id">Provide id if you want to update existing group,
    /// provided id group won't make Exists return true if the only group with given name is the group with the same id</param>
    Task<bool> Exists(string name, int? id = null);

    /// <summary>
    ///  Return true if user have admin permission in any group other than group with given id.
    /// </summary>
    /// <param name="id">Group id to exclude from result</param>
    Task<bool> HasAdminOutsideGroup(int id);
}

using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces.Base;

/// <summary>
/// The interface that IBaseWritableDatabaseObjectService extends for description updates.
/// </summary>
public interface IDescriptionUpdateService
{
    /// <summary>
    /// Updates the description of an object.
    /// </summary>
    /// <param name="id">The identifier of the object.</param>
    /// <param name="description">The new description of the object.</param>
    /// <returns>The new description of the object.</returns>
    Task<string> UpdateDescription(int id, string description);
}

using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces.Validation;

/// <summary>
/// Service for validation
/// </summary>
public interface IValidationService : IBaseValidationService
{
    /// <summary>
    /// Checks if object with id exists
    /// </summary>
    /// <param name="id">Object id</param>
    /// <returns>bool</returns>
    public Task<bool> Exists(int id);

    /// <summary>
    /// Validates if object can be updated/created
    /// </summary>
    /// <param name="objectToValidate">null or Repository object</param>
    /// <param name="userID">User id</param>
    void Validate(object objectToValidate, int userID);
}

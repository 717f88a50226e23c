using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces.Validation;

/// <summary>
/// Service interface for validation
/// </summary>
public interface IBaseValidationService
{
    /// <summary>
    /// Validates if object with id exists in object table
    /// </summary>
    /// <param name="id">Object id</param>
    /// <returns>Exception if object does not exist</returns>
    Task Validate(int id);
}

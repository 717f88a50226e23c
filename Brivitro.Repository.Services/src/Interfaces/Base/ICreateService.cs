using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces.Base;

/// <summary>
/// Service interface for creating new objects
/// </summary>
/// <typeparam name="TCreate">DTO for creating</typeparam>
public interface ICreateService<in TCreate>
{
    /// <summary>
    /// Method for creating new object
    /// </summary>
    /// <param name="input">DTO with data for creating</param>
    /// <returns>Id of created object</returns>
    Task<int> Create(TCreate input);
}

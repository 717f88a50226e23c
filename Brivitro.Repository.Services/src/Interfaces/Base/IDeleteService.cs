using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces.Base;

/// <summary>
/// Service interface for deleting
/// </summary>
public interface IDeleteService
{
    /// <summary>
    /// Method for deleting object
    /// </summary>
    /// <param name="id">object id</param>
    Task Delete(int id);
}

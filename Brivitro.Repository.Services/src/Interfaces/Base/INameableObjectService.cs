using System.Threading.Tasks;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Interfaces.Base;

/// <summary>
/// Service interface for object names
/// </summary>
public interface INameableObjectService
{
    /// <summary>
    /// objectClass is needed because the same id can name objects of different classes.
    /// </summary>
    Task<string> GetDisplayName(int id, string objectClass);
}

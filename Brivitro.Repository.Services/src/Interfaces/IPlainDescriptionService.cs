using System.Threading.Tasks;
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Interfaces;

public interface IPlainDescriptionService
{
    /// <summary>
    /// documentationView selects the view variant of the description that is returned for the
    /// object.
    /// </summary>
    Task<DescriptionDTO> GetPlainDescription(int id, string plainDescription, bool documentationView);
}

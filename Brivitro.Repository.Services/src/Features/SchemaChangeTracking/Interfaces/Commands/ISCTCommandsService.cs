/*
 * Declares a command that updates the description of a change record of type T from a
 * DescriptionUpdateDTO and returns an integer result.
 */
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.DTO;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.Commands
{
    public interface ISCTCommandsService
    {
        /// <summary>
        /// T must be a class with a parameterless constructor that implements ISCTChange, so an
        /// implementation can instantiate and handle change entities generically.
        /// </summary>
        Task<int> UpdateDescription<T>(DescriptionUpdateDTO updateDTO)
            where T : class, ISCTChange, new();
    }
}

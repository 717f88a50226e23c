/*
 * Declares one asynchronous write that sets a classificator's description by id.
 */
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Classification.Interfaces
{
    public interface IClassificatorsCommandService
    {
        Task PutDescription(int id, string description);
    }
}

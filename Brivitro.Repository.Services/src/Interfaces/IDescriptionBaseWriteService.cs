/*
 * Declares asynchronous writes of a plain description or an AI description onto an object. Each
 * returns the object through the same interface type it was given.
 */
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.AI.DTO;

namespace Brivitro.Repository.Services.Interfaces;

public interface IDescriptionBaseWriteService
{
    Task<IBaseDescription> UpdateDescription(IBaseDescription descriptionObject, string description);
    /// <summary>
    /// Besides the object and the text, this overload also takes a GeneratedByAIEngineDTO.
    /// </summary>
    Task<IBaseAiProperties> UpdateAiDescription(IBaseAiProperties descriptionObject, string description, GeneratedByAIEngineDTO generatedByAIEngine);
}

/*
 * Declares four updates on an object given by id and class string. They cover a named custom
 * field, the description, the title, and an AI description with its generating engine. Each
 * receives the target through a narrow interface such as ITitle or IBaseDescription.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.AI.DTO;

namespace Brivitro.Repository.Services.Features.Following.Interfaces;

public interface IFollowingDatabaseObjectWriteService
{
    /// <summary>
    /// Returns a string array, unlike the single strings returned by the other three.
    /// </summary>
    Task<string[]> UpdateCustomField(int id, string fieldName, string value, CustomFieldsData objectToUpdate,
        string objectClass);
    Task<string> UpdateDescription(int id, string description, IBaseDescription objectToUpdate, string objectClass);
    Task<string> UpdateTitle(int id, string title, ITitle objectToUpdate, string objectClass);
    Task<string> UpdateAiDescription(int id, string description, IBaseAiProperties objectToUpdate, GeneratedByAIEngineDTO generatedByAIEngine, string objectClass);
}

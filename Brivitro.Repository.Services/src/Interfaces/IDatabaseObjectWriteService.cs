using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.Services.Features.AI.DTO;

namespace Brivitro.Repository.Services.Interfaces;

/// <summary>
/// Database Object Write Service Interface providing basic write methods for database objects.
/// </summary>
public interface IDatabaseObjectWriteService
{
    /// <summary>
    /// Updates the title of an object.
    /// </summary>
    /// <param name="id">The identifier of the object.</param>
    /// <param name="title">The new title of the object.</param>
    /// <param name="objectToUpdate">The object to be updated.</param>
    /// <param name="objectClass">The class of the object.</param>
    /// <returns>The new title of the object.</returns>
    Task<string> UpdateTitle(int id, string title, ITitle objectToUpdate, string objectClass);

    /// <summary>
    /// Updates the description of an object.
    /// </summary>
    /// <param name="id">The identifier of the object.</param>
    /// <param name="description">The new description of the object.</param>
    /// <param name="objectToUpdate">The object to be updated.</param>
    /// <param name="objectClass">The class of the object.</param>
    /// <returns>The new description of the object.</returns>
    Task<string> UpdateDescription(int id, string description, IBaseDescription objectToUpdate, string objectClass);

    /// <summary>
    /// Updates the AI description of an object.
    /// </summary>
    /// <param name="id">The identifier of the object.</param>
    /// <param name="description">The new AI description of the object.</param>
    /// <param name="objectToUpdate">The object to be updated.</param>
    /// <param name="generatedByAIEngine">The AI engine used to generate the description.</param>
    /// <param name="objectClass">The class of the object.</param>
    /// <returns>The new AI description of the object.</returns>
    Task<string> UpdateAiDescription(int id, string description, IBaseAiProperties objectToUpdate, GeneratedByAIEngineDTO generatedByAIEngine, string objectClass);

    /// <summary>
    /// Updates a custom field of an object.
    /// </summary>
    /// <param name="id">The identifier of the object.</param>
    /// <param name="fieldName">The name of the custom field.</param>
    /// <param name="value">The new value of the custom field.</param>
    /// <param name="objectToUpdate">The object to be updated.</param>
    /// <param name="objectType">The type of the object.</param>
    /// <returns>An array containing the new value of the custom field and the old value.</returns>
    Task<string[]> UpdateCustomField(int id, string fieldName, string value, CustomFieldsData objectToUpdate, string objectType);
}

using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces.Base;

/// <summary>
/// Database Object Service Interface to be used with manually created repository service. Not used with DI.
/// </summary>
public interface IWritableDatabaseObjectService : ICustomFieldsWriteMarkerService
{
    /// <summary>
    /// Object class, used in specific methods
    /// </summary>
    string ObjectClass { get; }

    /// <summary>
    /// Updates the title of an object
    /// </summary>
    /// <param name="id">The identifier of the object</param>
    /// <param name="title">The new title of the object</param>
    /// <returns>The new title of the object</returns>
    Task<string> UpdateTitle(int id, string title);

    /// <summary>
    /// Updates a custom field of an object and returns an array containing the new value and the old value.
    /// </summary>
    /// <param name="id">The identifier of the object</param>
    /// <param name="fieldName">The name of the custom field</param>
    /// <param name="value">The new value of the custom field</param>
    /// <returns>An array containing the new value of the custom field and the old value.</returns>
    Task<string[]> UpdateCustomField(int id, string fieldName, string value);

    /// <summary>
    /// Updates the description of an object.
    /// </summary>
    /// <param name="id">The identifier of the object.</param>
    /// <param name="description">The new description of the object.</param>
    /// <returns>The new description of the object.</returns>
    Task<string> UpdateDescription(int id, string description);
}

using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces.Base;

/// <summary>
/// Base Writable Database Object Service Interface providing basic write methods for database objects.
/// </summary>
public interface IBaseWritableDatabaseObjectService : IDescriptionUpdateService, ICustomFieldsWriteMarkerService
{
    /// <summary>
    /// Updates a custom field of an object and returns an array containing the new value and the old value.
    /// </summary>
    /// <param name="id">The identifier of the object.</param>
    /// <param name="fieldName">The name of the custom field.</param>
    /// <param name="value">The new value of the custom field.</param>
    /// <returns>An array containing the new value of the custom field and the old value.</returns>
    Task<string[]> UpdateCustomField(int id, string fieldName, string value);
}

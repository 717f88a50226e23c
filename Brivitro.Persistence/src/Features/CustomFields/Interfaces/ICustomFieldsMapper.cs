#nullable disable
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.Persistence.Features.CustomFields.Interfaces;

/// <summary>
/// Copies custom field values onto an entity that holds custom field data.
/// </summary>
public interface ICustomFieldsMapper
{
    /// <summary>
    /// Keys of the dictionary are custom field names and values are their text values.
    /// </summary>
    void Map<T>(T entity, IDictionary<string, string> customFields) where T : CustomFieldsData;
}

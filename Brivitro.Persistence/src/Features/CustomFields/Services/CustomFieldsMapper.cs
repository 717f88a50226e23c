/*
 * Copies string values from a dictionary onto the entity's public instance properties whose names
 * match the keys, ignoring case. Keys that match no property are skipped, and a null or empty
 * dictionary leaves the entity unchanged.
 */
using System.Reflection;
using Brivitro.Persistence.Features.CustomFields.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.Persistence.Features.CustomFields.Services;

public class CustomFieldsMapper : ICustomFieldsMapper
{
    public void Map<T>(T entity, IDictionary<string, string> customFields) where T : CustomFieldsData
    {
        if (customFields is null || customFields.Count == 0)
        {
            return;
        }
        
        Type modelType = typeof(T);
        foreach (var propertyToEqualFilter in customFields)
        {
            var key = propertyToEqualFilter.Key;
            var propertyInfo = modelType.GetProperty(key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (propertyInfo != null)
            {
                // The value is a string, so reflection throws if the property's type cannot take
                // one.
                propertyInfo.SetValue(entity, propertyToEqualFilter.Value);
            }
        }
    }
}

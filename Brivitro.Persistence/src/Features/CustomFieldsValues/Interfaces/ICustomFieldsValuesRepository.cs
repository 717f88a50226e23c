/*
 * Contract for the stored values of custom fields on objects. It offers batch add and remove,
 * single update and reads of value DTOs, plus bulk operations keyed by field id, field name, or
 * object ids with an object type.
 */
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Persistence.Features.CustomFieldsValues.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.CustomFieldsValues.Interfaces;

public interface ICustomFieldsValuesRepository
{
	Task AddRangeAsync(IReadOnlyList<CustomFieldValueDto> customFieldValues, CancellationToken cancellationToken = default);
	Task RemoveAsync(IReadOnlyList<CustomFieldValueDto> customFieldValues, CancellationToken cancellationToken = default);
	Task UpdateAsync(CustomFieldValueDto customFieldValue, CancellationToken cancellationToken = default);
	/// <summary>
	/// A set of values is selected by object id, object class string and custom field id together.
	/// </summary>
	Task<IReadOnlyList<CustomFieldValueDto>> GetValuesAsync(int objectId, string objectClass, int customFieldId, CancellationToken cancellationToken = default);
	Task<List<ObjectIdWithValue>> GetCustomFieldValues(string fieldName, CancellationToken cancellationToken = default);
	Task BulkInsertCustomFieldValues(int customFieldId, List<ObjectIdWithValue> cfValues, 
		CancellationToken cancellationToken = default);
	Task BulkDeleteCustomFieldObjectValues(int customFieldId, CancellationToken cancellationToken = default);
	Task BulkDeleteCustomFieldValuesData(string fieldName, CancellationToken cancellationToken);
	/// <summary>
	/// This overload of BulkDeleteCustomFieldObjectValues removes values by object rather than by
	/// field, and unlike the field-id overload it requires a token.
	/// </summary>
	Task BulkDeleteCustomFieldObjectValues(IEnumerable<int> objectIds, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken);
}

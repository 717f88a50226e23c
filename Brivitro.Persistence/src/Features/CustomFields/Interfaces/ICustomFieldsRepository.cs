/*
 * Declares the data-access contract for custom field definitions. It reads them as response
 * models, raw entities or generic projections, counts them, and adds, updates and deletes them.
 * Lookups by title or id return a nullable entity, so callers must handle a miss. The two methods
 * named FromCache return entities with their classificators. Most methods take an optional
 * cancellation token, but UpdateCustomField and DeleteCustomField take none, and
 * DeleteDocumentationCustomFieldByFieldId requires one.
 */
using Brivitro.Persistence.Features.CustomFields.Models;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.CustomFields.Interfaces;

public interface ICustomFieldsRepository
{
	Task<IEnumerable<CustomFieldResponse>> GetAllAsync(CancellationToken cancellationToken = default);
	Task<int> CountAll(CancellationToken cancellationToken = default);
	Task<Repository.EntityFrameworkModel.Models.CustomFields?> GetCustomFieldByTitle(string title,
		CancellationToken cancellationToken = default);
	Task<IList<Repository.EntityFrameworkModel.Models.CustomFields>> GetDefinitionsWithClassificatorsFromCache(
		CancellationToken cancellationToken = default);
	
	Task<IReadOnlyList<CustomFieldResponse>> GetByFieldNamesAsync(string[] fieldNames, CancellationToken cancellationToken = default);
	Task<Repository.EntityFrameworkModel.Models.CustomFields?> GetDefinitionWithClassificatorByIdFromCache(
		int customFieldId, CancellationToken cancellationToken = default);
	/// <summary>
	/// Projects the field with this id to TResult. The result is nullable, so the implementation
	/// can report that no field was found.
	/// </summary>
	Task<TResult?> ProjectToFirstOrDefault<TResult>(int customFieldId, CancellationToken cancellationToken = default);
	Task AddCustomField(Repository.EntityFrameworkModel.Models.CustomFields customField,
		CancellationToken cancellationToken = default);
	Task UpdateCustomField(Repository.EntityFrameworkModel.Models.CustomFields customField);
	Task<IList<CustomFieldDefinitionResponse>> GetAllDefinitionsAsync(CancellationToken cancellationToken = default);
	Task<List<Repository.EntityFrameworkModel.Models.CustomFields>> GetCustomFields(
		CancellationToken cancellationToken = default);
	Task<Repository.EntityFrameworkModel.Models.CustomFields?> GetCustomFieldById(int id,
		CancellationToken cancellationToken = default);
	Task DeleteDocumentationCustomFieldByFieldId(int customFieldId, CancellationToken cancellationToken);
	Task DeleteCustomField(int customFieldId);
	Task<DateTime> GetNewestModificationDateAsync(CancellationToken cancellationToken = default);
}

/*
 * Contract for data sets, stored as Tables entities, on top of the generic IRepository and
 * IAssetRepository. It reads a data set's linked domains, areas, glossary entries and columns as
 * simple response models. It also reads column counts and ids, the schema change tracking count
 * and custom fields, writes custom fields, and projects data sets to lists with Sieve filters.
 */
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.Columns;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.GlossaryEntries;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Features.Base;
using Brivitro.Public.Models.Public.v1.Features.Columns.Responses;
using Sieve.Models;
using System.Linq.Expressions;

namespace Brivitro.Persistence.Features.DataSets;

public interface IDataSetsRepository : IRepository<Tables>, IAssetRepository
{
	void Attach(Tables table);
	Task<IEnumerable<SimpleDomainResponse>> GetDomainsByIdAsync(int dataSetId, CancellationToken cancellationToken = default);
	Task<IEnumerable<SimpleAreaResponse>> GetAreasByIdAsync(int dataSetId, CancellationToken cancellationToken = default);
	Task<IEnumerable<SimpleGlossaryEntryResponse>> GetGlossaryEntriesByIdAsync(int dataSetId, CancellationToken cancellationToken = default);
	/// <summary>
	/// Only the column read takes query parameters; GetColumnsCountByIdAsync takes just the id, so
	/// its count is not narrowed by them.
	/// </summary>
	Task<IEnumerable<SimpleColumnResponse>> GetColumnsByIdAsync(int dataSetId, ColumnsQueryParameters columnsQueryParameters, CancellationToken cancellationToken = default);
	Task<int> GetColumnsCountByIdAsync(int dataSetId, CancellationToken cancellationToken = default);
	Task<IEnumerable<int>> GetColumnIdsByDatasetIdAsync(int dataSetId, CancellationToken cancellationToken = default);

	Task<int> GetSchemaChangeTrackingCountByIdAsync(int dataSetId, CancellationToken cancellationToken = default);
	Task<bool> ExistsAsync(int dataSetId, CancellationToken cancellationToken = default);
	Task<CustomFieldCollection> GetCustomFieldsAsync(int dataSetId, CancellationToken cancellationToken = default);
	/// <summary>
	/// Custom fields are written for one data set id as a read-only list of field infos.
	/// </summary>
	Task PutCustomFieldsAsync(int dataSetId, IReadOnlyList<CustomFieldInfo> customFieldInfos,
		CancellationToken cancellationToken = default);
	/// <summary>
	/// The table is returned together with its database, and the return type is not nullable.
	/// </summary>
	Task<Tables> GetWithDatabaseByIdAsync(int objectId, CancellationToken cancellationToken = default);
	Task<List<T>> ProjectToListAsync<T>(SieveModel sieveModel, 
		CancellationToken cancellationToken = default);
	/// <summary>
	/// A second projection, named for edit permissions, takes the same SieveModel as the plain one.
	/// </summary>
	Task<List<T>> ProjectToListWithEditPermissionsAsync<T>(SieveModel sieveModel, 
		CancellationToken cancellationToken = default);
}

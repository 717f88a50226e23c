/*
 * Builds data dictionary folder nodes for one database from per-type counts that a subclass loads
 * through GetObjectTypesData. GetFolder loads these counts into a shared cache the first time,
 * then flags the folder by whether its type's key is present. GetChildObjectsCount reads that same
 * cache without loading it, so GetFolder must run first on the instance.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Menus.Builders;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.DataDictionary.Services;

public abstract class BaseTreeNodeService(RepositoryDbContext repositoryContext)
    : BaseService(repositoryContext)
{
    /// <summary>
    /// Keyed by SharedObjectTypeEnum.TypeToString of each type. Once filled it is not reloaded, so
    /// later calls with another databaseId or other parameters reuse the first data.
    /// </summary>
    private IDictionary<string, int> objectTypes;

    protected abstract Task<Dictionary<string, int>> GetObjectTypesData(
        int databaseId,
        OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters,
        bool filterByEditPermission,
        CancellationToken ct);

    public Task<int> GetChildObjectsCount(SharedObjectTypeEnum.ObjectType objectType)
    {
        // A type with no entry leaves count at its default of 0.
        objectTypes.TryGetValue(SharedObjectTypeEnum.TypeToString(objectType), out var count);
        return Task.FromResult(count);
    }

    public async Task<MenuNodeDTO> GetFolder(
        SharedObjectTypeEnum.ObjectType objectType,
        int databaseId,
        OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters,
        bool filterByEditPermission,
        CancellationToken ct = default)
    {
        await SetObjectTypesData(databaseId, parameters, filterByEditPermission, ct);

        var containsTypeKey = objectTypes.ContainsKey(SharedObjectTypeEnum.TypeToString(objectType));

        return new DataDictionaryMenuNodeDTOBuilder().BuildFolderNode(objectType, databaseId, containsTypeKey);
    }

    private async Task SetObjectTypesData(
        int databaseId,
        OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters,
        bool filterByEditPermission,
        CancellationToken ct)
    {
        // An empty dictionary counts as not loaded, so a load that returns no types is queried
        // again on every GetFolder call.
        if (objectTypes == null || !objectTypes.Any())
        {
            objectTypes = await GetObjectTypesData(databaseId, parameters, filterByEditPermission, ct);
        }
    }
}

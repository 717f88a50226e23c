/*
 * Turns an asset-type filter count row into a display item, resolving the row's group through
 * ClassService so the filter carries both a value and a readable name along with its count.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.Services.Features.Search.DTO;

public class AssetTypeFilterDTO
{
    public string DisplayName { get; private set; }
    public string AssetType { get; private set; }
    public int Count { get; private set; }

    public AssetTypeFilterDTO(AssetTypeFilter model)
    {
        Count = model.Count;
        var type = ClassService.GetClass(model.Group);
        AssetType = type.Value;
        DisplayName = type.DisplayName;
    }
}

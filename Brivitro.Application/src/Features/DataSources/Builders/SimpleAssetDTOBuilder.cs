/*
 * Builds a SimpleAssetDTO from a BaseAssetModel by copying its fields and composing a display name
 * from schema, name, title and the show-schema flag; callers chain SetBaseData and then Build.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Application.Features.DataSources.Builders;

public class SimpleAssetDTOBuilder
{
    private SimpleAssetDTO dto;

    public SimpleAssetDTO Build()
    {
        return dto;
    }

    public SimpleAssetDTOBuilder SetBaseData(BaseAssetModel asset)
    {
        // A null asset leaves dto unset, so Build then returns null.
        if (asset is null)
        {
            return this;
        }

        dto = new SimpleAssetDTO()
        {
            DisplayName = DisplayNameTool.CreateDisplayName(asset.Schema, asset.Name, asset.Title, asset.ShowSchema),
            IconId = asset.IconId,
            Id = asset.Id,
            Name = asset.Name,
            Source = asset.Source,
            Status = asset.Status,
            SubType = asset.SubType,
            Title = asset.Title,
            Type = asset.Type
        };

        return this;
    }
}

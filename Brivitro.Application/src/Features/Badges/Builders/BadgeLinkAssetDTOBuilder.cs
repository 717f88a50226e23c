/*
 * Builds one BadgeLinkAssetDTO in steps on a shared instance, which Build then returns. Each
 * setter returns early on null input and leaves its part unset. SetAsset copies the detailed asset
 * and SetParent adds a reduced parent. SetDataSource resolves the asset's DataSourceId in one of
 * two ways: an Area is looked up in the domain list, and other non-container types in the database
 * list. Any other container type gets no data source.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.DataSources.Builders;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Badges.Builders;

public class BadgeLinkAssetDTOBuilder
{
    private readonly BadgeLinkAssetDTO dto;

    public BadgeLinkAssetDTOBuilder()
    {
        this.dto = new BadgeLinkAssetDTO();
    }

    public BadgeLinkAssetDTOBuilder SetAsset(BaseAssetModelWithDescription assetModel)
    {
        if (assetModel == null)
        {
            return this;
        }

        // DisplayName is composed from schema, name, title and the ShowSchema flag, while
        // TypeDisplayName only repeats the raw Type string.
        dto.Asset = new DetailedAssetDTO()
        {
            DisplayName = DisplayNameTool.CreateDisplayName(assetModel.Schema, assetModel.Name, assetModel.Title, assetModel.ShowSchema),
            IconId = assetModel.IconId,
            Id = assetModel.Id,
            Name = assetModel.Name,
            Source = assetModel.Source,
            Status = assetModel.Status,
            SubType = assetModel.SubType,
            Title = assetModel.Title,
            Type = assetModel.Type,
            Description = assetModel.Description,
            TypeDisplayName = assetModel.Type
        };

        return this;
    }

    public BadgeLinkAssetDTOBuilder SetParent(BaseAssetModel assetModel)
    {
        if (assetModel == null)
        {
            return this;
        }

        // The parent keeps only the base fields that SimpleAssetDTOBuilder copies.
        dto.Parent = new SimpleAssetDTOBuilder().SetBaseData(assetModel).Build();

        return this;
    }

    public BadgeLinkAssetDTOBuilder SetDataSource(BaseAssetModel asset,
        List<SimpleDataSourceDTO> databases,
        List<SimpleDomainResponse> domains)
    {
        // A null asset gives a null object type, and the null checks below still stop it before
        // any lookup.
        SharedObjectTypeEnum.ObjectType? objectType = asset == null ? null : SharedObjectTypeEnum.StringToType(asset.Type);
        // Container types return here except Area, whose DataSourceId refers to a domain rather
        // than a database.
        if (SharedObjectTypeEnum.IsContainer(objectType) && objectType != SharedObjectTypeEnum.ObjectType.Area)
        {
            return this;
        }

        // All three inputs are needed, because either list may be the one the lookup uses.
        if (asset?.DataSourceId == null || databases == null || domains == null)
        {
            return this;
        }

        var dataSourceId = asset.DataSourceId.Value;

        // When no domain or database has a matching Id, DataSource is set to null.
        dto.DataSource = objectType == SharedObjectTypeEnum.ObjectType.Area ? GetAreaDataSource(dataSourceId, domains) : databases.FirstOrDefault(db => db.Id == dataSourceId);

        return this;
    }

    public BadgeLinkAssetDTOBuilder SetBadgeDefinitions(List<BadgeForObjectDto> badgeDefinitions)
    {
        if (badgeDefinitions == null)
        {
            return this;
        }

        dto.BadgeDefinitions = new BadgeDefinitionsContainer(badgeDefinitions);

        return this;
    }

    public BadgeLinkAssetDTO Build()
    {
        return this.dto;
    }

    /// <summary>
    /// Converts the domain with this Id into a data source DTO. Its Title fills both DisplayName
    /// and Name, and Class is the Database type string, so an area's source has the same shape as a
    /// database. Returns null when no domain matches.
    /// </summary>
    private static SimpleDataSourceDTO GetAreaDataSource(int dataSourceId, IEnumerable<SimpleDomainResponse> simpleDomains)
    {
        var source = simpleDomains?.FirstOrDefault(domain => domain.Id == dataSourceId);

        return source != null ? new SimpleDataSourceDTO
        {
            Id = source.Id,
            DisplayName = source.Title,
            Name = source.Title,
            Type = source.Type,
            Class = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database)
        } : null;
    }
}

/*
 * Assembles one badge-link log entry through chained setters that fill a single DTO created in the
 * constructor. Each setter returns the builder unchanged when its input is null or cannot be
 * matched, so that part of the entry stays unset instead of failing. The data source is looked up
 * among the domains for an area, and among the databases for a non-container asset. Build hands
 * out the same instance, so any setter called after Build changes the object already returned.
 */
using Brivitro.Application.Features.DataSources.Builders;
using Brivitro.CommonModels.Enums;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using BadgeEntity = Brivitro.Repository.EntityFrameworkModel.Models.Badges;

namespace Brivitro.Application.Features.Badges.Builders;

public class BadgeLinkLogEntryDTOBuilder
{
    /// <summary>
    /// Created once per builder and filled in place by every setter.
    /// </summary>
    private readonly BadgeLinkLogEntryDTO dto;

    public BadgeLinkLogEntryDTOBuilder()
    {
        dto = new BadgeLinkLogEntryDTO();
    }

    public BadgeLinkLogEntryDTOBuilder SetAsset(AssetWithBadgeModel assetModel)
    {
        if (assetModel is null)
        {
            return this;
        }

        dto.Asset = new SimpleAssetDTOBuilder()
                        .SetBaseData(assetModel)
                        .Build();
        return this;
    }
    public BadgeLinkLogEntryDTOBuilder SetParent(BaseAssetModel assetModel)
    {
        if (assetModel is null)
        {
            return this;
        }

        dto.Parent = new SimpleAssetDTOBuilder()
                          .SetBaseData(assetModel)
                          .Build();
        return this;
    }

    public BadgeLinkLogEntryDTOBuilder SetDataSource(BaseAssetModel? asset, List<SimpleDataSourceDTO>? databases, List<SimpleDomainResponse>? domains)
    {
        if (asset is null)
        {
            return this;
        }

        // The type string may not map to a known type, in which case assetType is null.
        SharedObjectTypeEnum.ObjectType? assetType = SharedObjectTypeEnum.StringToType(asset.Type);
        // Containers other than Area get no data source; an area is the one container that
        // resolves one, from the domain list.
        if (SharedObjectTypeEnum.IsContainer(assetType) && assetType != SharedObjectTypeEnum.ObjectType.Area)
        {
            return this;
        }

        // Besides the two lists, the asset needs a data source id, which is taken as dataSourceId
        // here.
        if (asset?.DataSourceId is not int dataSourceId || databases is null || domains is null)
        {
            return this;
        }

        // For example, an Area asset with DataSourceId 7 takes domain 7 as its data source, and
        // any other asset takes database 7; if no entry has that id, DataSource is set to null.
        dto.DataSource = assetType == SharedObjectTypeEnum.ObjectType.Area
                             ? GetAreaDataSource(dataSourceId, domains)
                             : databases.FirstOrDefault(db => db.Id == dataSourceId);

        return this;
    }

    private static SimpleDataSourceDTO? GetAreaDataSource(int dataSourceId, IEnumerable<SimpleDomainResponse>? simpleDomains)
    {
        // A domain is turned into a data-source DTO whose display name and name both come from the
        // domain title and whose class is the Domain type string.
        SimpleDomainResponse? domain = simpleDomains?.FirstOrDefault(domain => domain.Id == dataSourceId);

        return domain is not null
                   ? new SimpleDataSourceDTO
                   {
                       Id = domain.Id,
                       DisplayName = domain.Title,
                       Name = domain.Title,
                       Type = domain.Type,
                       Class = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain)
                   }
                   : null;
    }

    public BadgeLinkLogEntryDTOBuilder SetBadge(int badgeId, Dictionary<int, BadgeEntity>? badges)
    {
        // An unknown badge id leaves BadgeDefinition unset instead of throwing on the dictionary
        // lookup.
        if (badges is null || !badges.ContainsKey(badgeId))
        {
            return this;
        }

        var badge = badges[badgeId];
        // The description is always an empty string, and the color string is converted to a
        // palette value.
        dto.BadgeDefinition = new BadgeDefinitionDTO(badge.BadgeId, badge.Title, string.Empty,
            badge.IconType, ColorPaletteEnum.StringToType(badge.Color));
        return this;
    }
    public BadgeLinkLogEntryDTOBuilder SetBadgeLink(AssetWithBadgeModel model)
    {
        if (model is null)
        {
            return this;
        }

        dto.BadgeLink = new BadgeLinksSimpleDTO(model.BadgeLinkId, model.BadgeComment, model.BadgeUserId, model.BadgeLastModificationDate);
        return this;
    }

    /// <summary>
    /// Returns the live DTO rather than a copy.
    /// </summary>
    public BadgeLinkLogEntryDTO Build()
    {
        return dto;
    }
}

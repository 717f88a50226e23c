/*
 * Assembles a BadgeLinkLogEntryDTO from asset, parent, data source, badge definition and badge
 * link inputs through chained setters that each return the same builder. A setter leaves its field
 * unset when its input is null or its lookup finds nothing, so Build can return a partly filled
 * object. For area assets the data source is built from a matching domain instead of a database
 * entry. Build hands back the same instance each time, so setter calls made after Build still
 * change the returned object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Features.DataSources.Builders;
using Brivitro.CommonModels.Enums;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Badges
{
    public class BadgeLinkLogEntryDTOBuilder
    {
        /// <summary>
        /// The single instance every setter writes into and Build returns.
        /// </summary>
        private readonly BadgeLinkLogEntryDTO dto;

        public BadgeLinkLogEntryDTOBuilder()
        {
            this.dto = new BadgeLinkLogEntryDTO();
        }

        public BadgeLinkLogEntryDTOBuilder SetAsset(AssetWithBadgeModel assetModel)
        {
            if (assetModel == null)
                return this;

            dto.Asset = new SimpleAssetDTOBuilder()
                .SetBaseData(assetModel)
                .Build();
            return this;
        }

        public BadgeLinkLogEntryDTOBuilder SetParent(BaseAssetModel assetModel)
        {
            if (assetModel == null)
                return this;

            dto.Parent = new SimpleAssetDTOBuilder()
                .SetBaseData(assetModel)
                .Build();
            return this;
        }

        public BadgeLinkLogEntryDTOBuilder SetDataSource(BaseAssetModel asset, List<SimpleDataSourceDTO> databases, List<SimpleDomainResponse> domains)
        {
            if (asset?.DataSourceId == null || databases == null || domains == null)
                return this;

            int dataSourceId = asset.DataSourceId.Value;

            // For areas, DataSourceId is matched against domain ids; every other type is matched
            // against database ids, and FirstOrDefault stores null when nothing matches.
            if (asset.Type == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area))
            {
                this.dto.DataSource = GetAreaDataSource(dataSourceId, domains);
            }
            else
            {
                this.dto.DataSource = databases.FirstOrDefault(db => db.Id == dataSourceId);
            }
            return this;
        }

        public BadgeLinkLogEntryDTOBuilder SetBadge(int badgeId, Dictionary<int, global::Brivitro.Repository.EntityFrameworkModel.Models.Badges> badges)
        {
            // The != true test covers both a null dictionary (the comparison yields null) and a
            // missing key, leaving BadgeDefinition unset in either case.
            if (badges?.TryGetValue(badgeId, out var badge) != true)
                return this;

            // The stored color string is turned into a palette value, and the third argument is
            // always an empty string.
            dto.BadgeDefinition = new BadgeDefinitionDTO(
                badge.BadgeId,
                badge.Title,
                string.Empty,
                badge.IconType,
                ColorPaletteEnum.StringToType(badge.Color)
            );
            return this;
        }

        public BadgeLinkLogEntryDTOBuilder SetBadgeLink(AssetWithBadgeModel model)
        {
            if (model == null)
                return this;

            dto.BadgeLink = new BadgeLinksSimpleDTO(
                model.BadgeLinkId,
                model.BadgeComment,
                model.BadgeUserId,
                model.BadgeLastModificationDate
            );
            return this;
        }

        public BadgeLinkLogEntryDTO Build()
        {
            return dto;
        }

        private static SimpleDataSourceDTO GetAreaDataSource(int dataSourceId, IEnumerable<SimpleDomainResponse> simpleDomains)
        {
            // Returns null when no domain has the id, and the caller stores that null. A found
            // domain's title fills both DisplayName and Name, and Class is always the domain type
            // string.
            var domain = simpleDomains?.FirstOrDefault(domain => domain.Id == dataSourceId);
            if (domain != null)
            {
                return new SimpleDataSourceDTO()
                {
                    Id = domain.Id,
                    DisplayName = domain.Title,
                    Name = domain.Title,
                    Type = domain.Type,
                    Class = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain)
                };
            }

            return null;
        }
    }
}

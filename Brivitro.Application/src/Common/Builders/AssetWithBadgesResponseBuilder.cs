/*
 * Assembles an asset-with-badges response in steps. SetAsset maps a described asset model and its
 * badges into a detailed DTO. SetDataSource resolves the asset's data source from supplied lists,
 * and Build packages both pieces. The two pieces live in fields that are never cleared, so a
 * skipped or early-returning setter leaves whatever an earlier call stored, or null on a fresh
 * builder.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Common.Tools;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Common.Builders;

internal class AssetWithBadgesResponseBuilder
{
    private DetailedAssetWithBadgesDTO detailedAsset;
    private SimpleDataSourceDTO simpleDataSource;

    public AssetWithBadgesResponseBuilder SetAsset(BaseAssetModelWithDescription model,
        List<BadgeForObjectDto> badges)
    {
        // A null model returns early and leaves the asset field unchanged rather than clearing it.
        if (model == null)
        {
            return this;
        }

        this.detailedAsset = new DetailedAssetWithBadgesDTO()
        {
            Id = model.Id,
            IconId = model.IconId,
            DisplayName = DisplayNameTool.CreateDisplayName(model.Schema, model.Name, model.Title, model.ShowSchema),
            Name = model.Name,
            Title = model.Title,
            Type = model.Type,
            TypeDisplayName = TypeService.GetType(model.Type, model.SubType, model.SubTypeName).DisplayName,
            SubType = model.SubType,
            Status = model.Status,
            Source = model.Source,
            Description = model.Description
        };

        // A null or empty badge list leaves BadgeDefinitions unset instead of wrapping an empty
        // container.
        if (!badges.IsListNullOrEmpty())
        {
            this.detailedAsset.BadgeDefinitions =
                new BadgeDefinitionsContainer(badges);
        }

        return this;
    }

    public AssetWithBadgesResponseBuilder SetDataSource(
        BaseAssetModel model,
        IEnumerable<SimpleDataSourceDTO> dataSources,
        IEnumerable<SimpleDomainResponse> simpleDomains = null)
    {
        // Assets with no data source id, or whose type string is the database, reporting or
        // glossary class, get no data source, and the field is left untouched.
        if (!model.DataSourceId.HasValue ||
            model.Type == SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Database) ||
            model.Type == SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Reporting) ||
            model.Type == SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Glossary))
        {
            return this;
        }

        // For areas, the data source id is matched against the domain list, not the data source
        // list.
        if (model.Type == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area))
        {
            SetAreaDataSource(model.DataSourceId.Value, simpleDomains);
            return this;
        }

        // A null list or no matching id stores null here, overwriting any earlier value.
        this.simpleDataSource = dataSources?.FirstOrDefault(dataSource =>
            dataSource.Id == model.DataSourceId.Value);

        return this;
    }

    public AssetWithBadgeResponse Build()
    {
        return new AssetWithBadgeResponse()
        {
            Asset = this.detailedAsset,
            DataSource = this.simpleDataSource,
        };
    }

    /// <summary>
    /// When no domain matches, the field keeps its previous value. A match becomes a data source
    /// whose name and display name are both the domain title, classed as Domain.
    /// </summary>
    private void SetAreaDataSource(int dataSourceId, IEnumerable<SimpleDomainResponse> simpleDomains)
    {
        var domain = simpleDomains?.FirstOrDefault(domain => domain.Id == dataSourceId);

        if (domain != null)
        {
            this.simpleDataSource = new SimpleDataSourceDTO()
            {
                Id = domain.Id,
                DisplayName = domain.Title,
                Name = domain.Title,
                Type = domain.Type,
                Class = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain),
            };
        }
    }
}

/*
 * Assembles a SimpleAssetResponse from an asset model and its data source in fluent steps, like
 * the detailed builder but without a parent asset, type display name or reset. Build returns null
 * when neither part was set, so callers get no response object rather than an empty one.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Common.Models;
using Brivitro.Application.Common.Tools;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence.Common.Models;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Common.Builders
{
    public class SimpleAssetResponseBuilder
    {
        private SimpleAssetDTO simpleAsset;
        private SimpleDataSourceDTO simpleDataSource;

        public SimpleAssetResponseBuilder SetAsset(BaseAssetModel model)
        {
            // An id of 0 is treated like a missing model, so such an asset never appears in the
            // response.
            if (model is null || model.Id == 0)
            {
                return this;
            }

            simpleAsset = new SimpleAssetDTO()
            {
                Id = model.Id,
                IconId = model.IconId,
                DisplayName = DisplayNameTool.CreateDisplayName(model.Schema, model.Name, model.Title, model.ShowSchema),
                Name = model.Name,
                Title = model.Title,
                Type = model.Type,
                SubType = model.SubType,
                Status = model.Status,
                Source = model.Source
            };
            return this;
        }

        /// <summary>
        /// Database, reporting and glossary assets, and assets without a data source id, skip the
        /// lookup. Areas match the id against domains; everything else takes the first data source
        /// with that id, or null if there is none or the list is null.
        /// </summary>
        public SimpleAssetResponseBuilder SetDataSource(BaseAssetModel model, IEnumerable<SimpleDataSourceDTO> dataSources, IEnumerable<SimpleDomainResponse> simpleDomains)
        {
            if (!model.DataSourceId.HasValue
                || model.Type == SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Database)
                || model.Type == SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Reporting)
                || model.Type == SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Glossary))
            {
                return this;
            }

            if (model.Type == SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area))
            {
                SetAreaDataSource(model.DataSourceId.Value, simpleDomains);
                return this;
            }

            simpleDataSource = dataSources?.FirstOrDefault(dataSource => dataSource.Id == model.DataSourceId.Value);
            return this;
        }

        public SimpleAssetResponse Build()
        {
            // For example, a model with id 0 and no data source id leaves both fields null, so
            // Build returns null.
            if (simpleAsset is null && simpleDataSource is null)
            {
                return null;
            }

            return new SimpleAssetResponse()
            {
                Asset = simpleAsset,
                DataSource = simpleDataSource
            };
        }

        /// <summary>
        /// The matching domain becomes a data source named by its title and classed as a dataset;
        /// an unmatched id leaves the field unchanged.
        /// </summary>
        private void SetAreaDataSource(int dataSourceId, IEnumerable<SimpleDomainResponse> simpleDomains)
        {
            SimpleDomainResponse area = simpleDomains?.FirstOrDefault(domain => domain.Id == dataSourceId);
            if (area is not null)
            {
                simpleDataSource = new SimpleDataSourceDTO()
                {
                    Id = area.Id,
                    DisplayName = area.Title,
                    Name = area.Title,
                    Type = area.Type,
                    // cannot use SharedDataSourceClassEnum, because of cycle dependencies
                    Class = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Dataset)
                };
            }
        }
    }
}

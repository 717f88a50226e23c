/*
 * Assembles a DetailedAssetResponse from asset query models in fluent steps. SetAsset and
 * SetParentAsset map models into DetailedAssetDTO values with a computed display name and type
 * display name. SetDataSource picks the asset's data source from a supplied list or, for areas,
 * from domain responses, and Build packages whatever was set. State lives in three fields that
 * persist across Build calls, so Reset is needed before reusing one instance for another asset.
 * Any step skipped or given null leaves its part of the response null.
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
    internal class DetailedAssetResponseBuilder
    {
        private DetailedAssetDTO detailedAsset;
        private DetailedAssetDTO detailedParentAsset;
        private SimpleDataSourceDTO simpleDataSource;

        /// <summary>
        /// A null model is ignored, leaving any previously set asset in place.
        /// </summary>
        public DetailedAssetResponseBuilder SetAsset(BaseAssetModel model)
        {
            if (model is null)
            {
                return this;
            }

            detailedAsset = new DetailedAssetDTO()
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
                Source = model.Source
            };
            return this;
        }

        /// <summary>
        /// Maps the base fields first, then copies the description only when it is non-empty, so an
        /// empty string leaves Description unset.
        /// </summary>
        public DetailedAssetResponseBuilder SetAsset(BaseAssetModelWithDescription model)
        {
            SetAsset((BaseAssetModel)model);
            if (!string.IsNullOrEmpty(model.Description))
            {
                detailedAsset.Description = model.Description;
            }
            return this;
        }

        public DetailedAssetResponseBuilder SetParentAsset(BaseAssetModel model)
        {
            if (model is null)
            {
                return this;
            }

            detailedParentAsset = new DetailedAssetDTO()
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
                Source = model.Source
            };
            return this;
        }

        /// <summary>
        /// Database, reporting and glossary assets, and assets without a data source id, get no
        /// data source; the field keeps its earlier value. Areas resolve the id against domains
        /// instead of data sources. Everything else takes the first data source with a matching id,
        /// or null when none matches or the list is null.
        /// </summary>
        public DetailedAssetResponseBuilder SetDataSource(BaseAssetModel model, IEnumerable<SimpleDataSourceDTO> dataSources, IEnumerable<SimpleDomainResponse> simpleDomains = null)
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

        /// <summary>
        /// Clears all three parts so a reused builder does not carry the previous asset into the
        /// next Build.
        /// </summary>
        public DetailedAssetResponseBuilder Reset()
        {
            simpleDataSource = null;
            detailedAsset = null;
            detailedParentAsset = null;
            return this;
        }

        public DetailedAssetResponse Build()
        {
            return new DetailedAssetResponse()
            {
                Asset = detailedAsset,
                ParentAsset = detailedParentAsset,
                DataSource = simpleDataSource
            };
        }

        /// <summary>
        /// An area's data source id is a domain id. The matching domain becomes a data source whose
        /// name and display name are both its title and whose class is the dataset type string.
        /// With no match, the field is left unchanged.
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

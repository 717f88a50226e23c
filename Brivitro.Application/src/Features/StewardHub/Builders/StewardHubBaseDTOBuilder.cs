/*
 * Provides a fluent builder that fills one steward hub DTO from an asset query model and a list of
 * data sources. The DTO is created when the builder is constructed. Each Set call mutates it and
 * returns the builder so calls chain. Build hands back that same instance, so a later Set call
 * still changes a DTO already returned. Subclasses write further fields through the protected dto.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using DataSourceModel = Brivitro.CommonModels.Models.Features.DataSources;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Features.StewardHub.Builders;

public abstract class StewardHubBaseDTOBuilder<TDto, TModel>
    where TDto : Persistence.Common.Models.StewardHub.StewardHubAssetDTO, new()
    where TModel : BaseAssetModel
{
    protected TDto dto;

    public StewardHubBaseDTOBuilder()
    {
        dto = new();
    }

    public TDto Build()
    {
        return dto;
    }

    /// <summary>
    /// This method is virtual so a subclass can call it and then add its own fields. A null model
    /// leaves Asset unset and the builder unchanged.
    /// </summary>
    public virtual StewardHubBaseDTOBuilder<TDto, TModel> SetAsset(TModel model)
    {
        if (model is null)
        {
            return this;
        }

        dto.Asset = new Persistence.Common.Models.SimpleAssetDTO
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
    /// A null id leaves DataSource as it was. Otherwise DataSource becomes the first source with a
    /// matching Id, or null when the list is null or holds no match.
    /// </summary>
    public StewardHubBaseDTOBuilder<TDto, TModel> SetDataSource(int? dataSourceId, IEnumerable<DataSourceModel.SimpleDataSourceDTO> dataSources)
    {
        if (dataSourceId is not null)
        {
            dto.DataSource = dataSources?.FirstOrDefault(dataSource => dataSource.Id == dataSourceId.Value);
        }

        return this;
    }
}

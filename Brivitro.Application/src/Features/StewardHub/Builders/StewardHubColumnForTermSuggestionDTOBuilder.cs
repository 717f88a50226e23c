/*
 * Builds a ColumnForTermSuggestionDTO from one flat ColumnForTermSuggestionModel row. The row's
 * column fields and its parent object fields are split into a nested column part and a nested
 * asset part. A data source picked from a supplied list is then attached. The builder owns one DTO
 * created with it, and each setter mutates that DTO and returns the builder for chaining. Build
 * returns the same instance. SetColumn and SetParentObject read different fields of the same model
 * type, so each fills only its own part and neither depends on the other being called first.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.CommonModels.Models.Features.Columns;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Application.Features.StewardHub.Builders;

public class StewardHubColumnForTermSuggestionDTOBuilder
{
    private readonly ColumnForTermSuggestionDTO dto = new();

    public ColumnForTermSuggestionDTO Build()
    {
        return dto;
    }

    /// <summary>
    /// A null model leaves Column unset.
    /// </summary>
    public StewardHubColumnForTermSuggestionDTOBuilder SetColumn(ColumnForTermSuggestionModel model)
    {
        if (model is null)
        {
            return this;
        }

        // The display name is built from an empty schema with schema display off, unlike the asset
        // name in SetParentObject, which uses the row's schema and ShowSchema flag.
        dto.Column = new()
        {
            Id = model.ColumnId,
            Name = model.ColumnName,
            Title = model.ColumnTitle,
            DataType = model.ColumnDataType,
            SubType = model.ColumnSubType,
            Source = model.ColumnSource,
            Status = model.ColumnStatus,
            IsIdentity = model.ColumnIsIdentity,
            IsNullable = model.ColumnIsNullable,
            ComputedDefault = model.ColumnComputedDefault,
            Path = model.ColumnPath,
            Description = model.ColumnDescription,
            DisplayName = DisplayNameTool.CreateDisplayName(string.Empty, model.ColumnName, model.ColumnTitle, false)
        };

        return this;
    }

    /// <summary>
    /// A null model leaves Asset unset. Unlike the base builder's SetAsset, no IconId is copied
    /// here.
    /// </summary>
    public StewardHubColumnForTermSuggestionDTOBuilder SetParentObject(ColumnForTermSuggestionModel model)
    {
        if (model is null)
        {
            return this;
        }

        dto.Asset = new Persistence.Common.Models.SimpleAssetDTO
        {
            Id = model.ObjectId,
            DisplayName = DisplayNameTool.CreateDisplayName(model.ObjectSchema, model.ObjectName, model.ObjectTitle, model.ShowSchema),
            Name = model.ObjectName,
            Title = model.ObjectTitle,
            Type = model.ObjectType,
            SubType = model.ObjectSubType,
            Status = model.ObjectStatus,
            Source = model.ObjectSource
        };

        return this;
    }

    /// <summary>
    /// Same rule as the base builder: a null id leaves DataSource as is. Otherwise DataSource is
    /// the first source with that Id, or null when the list is null or has no match.
    /// </summary>
    public StewardHubColumnForTermSuggestionDTOBuilder SetDataSource(int? dataSourceId, IEnumerable<SimpleDataSourceDTO> dataSources)
    {
        if (dataSourceId is not null)
        {
            dto.DataSource = dataSources?.FirstOrDefault(dataSource => dataSource.Id == dataSourceId.Value);
        }

        return this;
    }
}

/*
 * Builds a PKSuggestionDTO from a flat PKSuggestionModel row. A single SetSuggestion call copies
 * the suggestion id, proposed key name and probability. It also splits the row's column fields and
 * owning object fields into nested column and asset parts. SetDataSource then attaches a data
 * source chosen from a list. The DTO is created with the builder, each setter mutates it and
 * returns the builder for chaining, and Build returns that same instance.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.CommonModels.Models.Features.Columns;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Common.Models.StewardHub;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Application.Features.StewardHub.Builders;

public class StewardHubPKSuggestionDTOBuilder
{
    private readonly PKSuggestionDTO dto = new();

    public PKSuggestionDTO Build()
    {
        return dto;
    }

    /// <summary>
    /// A null model leaves every field at its default, including Column and Asset.
    /// </summary>
    public StewardHubPKSuggestionDTOBuilder SetSuggestion(PKSuggestionModel model)
    {
        if (model is null)
        {
            return this;
        }

        dto.SuggestionId = model.SuggestionId;
        dto.PkName = model.PkName;
        dto.PkProbability = model.PkProbability;
        // The column part carries identity and nullability but, unlike the term suggestion column,
        // no computed default, path, description or display name.
        dto.Column = new()
        {
            Id = model.ColumnId,
            Name = model.ColumnName,
            Title = model.ColumnTitle,
            DataType = model.ColumnDataType,
            SubType = model.ColumnSubType,
            Status = model.ColumnStatus,
            Source = model.ColumnSource,
            IsIdentity = model.ColumnIsIdentity,
            IsNullable = model.ColumnIsNullable
        };
        dto.Asset = new SimpleAssetDTO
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
    /// A null id leaves DataSource unchanged. Otherwise DataSource is the first source whose Id
    /// matches, or null when the list is null or has no match.
    /// </summary>
    public StewardHubPKSuggestionDTOBuilder SetDataSource(int? dataSourceId, IEnumerable<SimpleDataSourceDTO> dataSources)
    {
        if (dataSourceId is not null)
        {
            dto.DataSource = dataSources?.FirstOrDefault(dataSource => dataSource.Id == dataSourceId.Value);
        }

        return this;
    }
}

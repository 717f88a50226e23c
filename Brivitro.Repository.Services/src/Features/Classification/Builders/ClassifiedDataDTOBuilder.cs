/*
 * Builds the DTO for one classified column from a query row and the custom field definitions.
 * Build creates a fresh result, then Default copies scalar fields and asks the database and parent
 * builders for nested DTOs, after which custom fields, metadata and plain description are joined
 * in that chain. Every step writes into the shared result field, so Default relies on Build having
 * created it and one instance serves one build at a time.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Classification.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Tools;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Classification.Builders;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public class ClassifiedDataDTOBuilder
{
    ClassifiedDataDTO result;
    readonly CustomFieldJoinMethod customFieldsJoin;
    readonly PlainDescriptionJoinMethod plainDescriptionJoin;
    readonly MetadataJoinMethod metadataJoin;

    readonly ClassifiedDataParentDTOBuilder parentBuilder;
    readonly ClassifiedDataDatabaseDTOBuilder databaseBuilder;

    public ClassifiedDataDTOBuilder()
    {
        customFieldsJoin = new();
        plainDescriptionJoin = new();
        metadataJoin = new();
        parentBuilder = new();
        databaseBuilder = new();
    }

    public ClassifiedDataDTO Build(ClassifiedData data, IEnumerable<CustomFields> definitions)
    {
        // A new result per call keeps values from a previous build out of this one.
        result = new ClassifiedDataDTO();

        Default(data)
            .JoinCustomFields(definitions, data)
            .JoinMetadata(data)
            .JoinDescriptionPlain(data);
        return result;
    }

    public ClassifiedDataDTOBuilder Default(ClassifiedData data)
    {
        result.Id = data.ColumnId;
        result.Name = data.Name;
        // Missing values get fixed fallbacks: a null ordinal position becomes -1 and a null
        // Nullable becomes false.
        result.OrdinalPosition = data.OrdinalPosition ?? -1;
        result.Sort = data.Sort;
        result.Source = SourceService.GetSource(data.Source);
        result.Status = StatusService.GetStatus(data.Status);
        result.Title = data.Title;
        result.Datatype = data.Datatype;
        result.DataLength = data.DataLength;
        result.Nullable = data.Nullable ?? false;
        result.DefaultValue = data.DefaultValue;
        result.IsIdentity = data.IsIdentity;
        result.IsComputed = data.IsComputed;
        result.ComputedFormula = data.ComputedFormula;
        // The display name is derived from both the column name and the title by the shared
        // helper.
        result.DisplayName = DisplayNameHelper.GetColumnDisplayName(data.Name, data.Title);
        result.Database = databaseBuilder.Build(data);
        result.Parent = parentBuilder.Build(data);

        return this;
    }

    ClassifiedDataDTOBuilder JoinCustomFields(
        IEnumerable<CustomFields> customFieldsDefinitions, ClassifiedData data)
    {
        // Without definitions CustomFields stays at its default instead of being joined, and the
        // chain continues.
        if (customFieldsDefinitions == null)
        {
            return this;
        }

        result.CustomFields = customFieldsJoin.JoinCustomFields(customFieldsDefinitions, data);
        return this;
    }

    ClassifiedDataDTOBuilder JoinMetadata(ClassifiedData data)
    {
        // The metadata and description joins take their column mappings from the ObjectsJoins
        // definitions.
        result.Metadata = metadataJoin.JoinMetadata(data, ObjectsJoins.Metadata);
        return this;
    }

    ClassifiedDataDTOBuilder JoinDescriptionPlain(ClassifiedData data)
    {
        result.Description =
            plainDescriptionJoin.JoinPlainDescription(data.Description, ObjectsJoins.DescriptionPlain);
        return this;
    }
}

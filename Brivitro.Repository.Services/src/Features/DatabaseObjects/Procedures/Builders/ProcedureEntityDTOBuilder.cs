/*
 * Assembles a ProcedureEntityDTO from a procedure entity and related data: the data source for
 * schema display and database details, custom field definitions, permissions, script text, parent,
 * rating, linked containers and badges. Each Set method writes its own properties on one shared
 * DTO and returns the builder for chaining, and Build hands out that DTO. The overloads taking a
 * data source list look up the entry by id and delegate to the single data source version.
 */
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.DataSources.Builders;
using Brivitro.Application.Features.CustomFields.Models;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.DTO;
using Brivitro.Repository.Services.Features.DatabaseObjects.Parameters.Builders;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Tools;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.DatabaseObjects.Procedures.Builders;

using Procedures = Brivitro.Repository.EntityFrameworkModel.Models.Procedures;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public class ProcedureEntityDTOBuilder
{
    /// <summary>
    /// Build returns this same instance, so Set calls made after Build still change the object
    /// already returned.
    /// </summary>
    readonly ProcedureEntityDTO dto = new ProcedureEntityDTO();
    public ProcedureEntityDTO Build()
    {
        return dto;
    }

    public ProcedureEntityDTOBuilder SetBaseData(Procedures data, SimpleDataSourceModel dataSource)
    {
        if (data == null)
        {
            return this;
        }

        // A null data source passes nulls for both schema flags, and ShowSchemaService decides the
        // result.
        var showSchema = ShowSchemaService.GetShowSchema(dataSource?.ShowSchema, dataSource?.ShowSchemaOverride);

        dto.Id = data.Id;
        dto.Class = ClassService.GetClass(data.ObjectType);
        dto.Type = TypeService.GetType(data.ObjectType, data.Subtype);
        dto.DisplayName = DisplayNameHelper.GetDisplayName(data.Schema, data.Name, data.Title, showSchema);
        // Same display name but with the title omitted, for places that need the schema and name
        // alone.
        dto.DisplayNameWithoutTitle = DisplayNameHelper.GetDisplayName(data.Schema, data.Name, null, showSchema);
        dto.Name = data.Name;
        dto.Schema = data.Schema;
        dto.Title = data.Title;
        dto.Source = SourceService.GetSource(data.Source);
        dto.Status = StatusService.GetStatus(data.Status);

        dto.DatabaseId = data.DatabaseId;
        dto.Language = data.Language;
        dto.Category = data.FunctionType;

        return this;
    }

    public ProcedureEntityDTOBuilder SetBaseData(Procedures data, IEnumerable<SimpleDataSourceModel> dataSources)
    {
        // Picks the first data source whose Id equals the procedure's DatabaseId; a null list or
        // no match passes a null data source, and a null procedure leaves the DTO unchanged.
        var dataSource = dataSources?.FirstOrDefault((dataSource) => dataSource.Id == data?.DatabaseId);

        return SetBaseData(data, dataSource);
    }

    public ProcedureEntityDTOBuilder SetMetadata(Procedures data)
    {
        if (data == null)
        {
            return this;
        }

        dto.Metadata = new DatabaseObjectMetadataDTO(data);

        return this;
    }

    public ProcedureEntityDTOBuilder SetDescription(Procedures data)
    {
        if (data == null)
        {
            return this;
        }

        // Formatted and plain descriptions are joined into one description, both unconditionally.
        dto.Description = new DescriptionDTOBuilder()
            .JoinDescriptionFormatted(data.Description, condition: true)
            .JoinDescriptionPlain(data.DescriptionPlain, condition: true)
            .Description;

        return this;
    }

    public ProcedureEntityDTOBuilder SetDescriptionSource(Procedures data)
    {
        if (data == null)
        {
            return this;
        }
        
        dto.DescriptionSource = new PlainDescriptionDTOBuilder()
            .JoinPlainDescription(data.DescriptionSource, condition: true)
            .PlainDescription;

        return this;
    }

    /// <param name="definitions">definitions of custom fields</param>
    public ProcedureEntityDTOBuilder SetCustomFields(Procedures data, IEnumerable<CustomFields> definitions)
    {
        if (data == null)
        {
            return this;
        }

        // The procedure's custom field values are joined against the given definitions.
        dto.CustomFields = new CustomFieldJoinMethod().JoinCustomFields(definitions, data);

        return this;
    }

    public ProcedureEntityDTOBuilder SetCustomFieldsWithDefinitions(Procedures data, IEnumerable<CustomFields> definitions)
    {
        if (data == null)
        {
            return this;
        }

        // Same as SetCustomFields but through JoinCustomFieldsWithDefinitions, replacing whatever
        // SetCustomFields wrote.
        dto.CustomFields = new CustomFieldJoinMethod().JoinCustomFieldsWithDefinitions(definitions, data);

        return this;
    }

    public ProcedureEntityDTOBuilder SetDatabase(SimpleDataSourceModel dataSource)
    {
        if (dataSource == null)
        {
            return this;
        }

        dto.SimpleDatabase = new SimpleDataSourceDTOBuilder()
            .SetBaseData(dataSource)
            .Build();

        return this;
    }

    public ProcedureEntityDTOBuilder SetDatabase(int? dataSourceId, IEnumerable<SimpleDataSourceModel> dataSources)
    {
        // A null list or an id with no matching data source leaves SimpleDatabase unchanged.
        var dataSource = dataSources?.FirstOrDefault((dataSource) => dataSource.Id == dataSourceId);

        return SetDatabase(dataSource);
    }
    
    public ProcedureEntityDTOBuilder SetLinkedContainer(LinkedContainersDTO data)
    {
        // Assigned as given, so a null argument clears any earlier value.
        dto.LinkedContainers = data;
        return this;
    }
    
    public ProcedureEntityDTOBuilder SetRating(RatingDTO data)
    {
        // Also assigned as given, null included.
        dto.Rating = data;
        return this;
    }

    public ProcedureEntityDTOBuilder SetPermissions(int procedureId, IDictionary<int, RoleActionType.RoleAction[]> permissions)
    {
        // Permissions stay unset unless the dictionary has a non-empty action list for this
        // procedure id; e.g. actions [DocumentationEdit] give HasDocumentationEdit true, while any
        // other non-empty list gives false.
        if (permissions == null
            || !permissions.TryGetValue(procedureId, out RoleActionType.RoleAction[] actions)
            || !actions.Any())
        {
            return this;
        }

        dto.Permissions = new CollectionPermissionDTO()
        {
            HasDocumentationEdit = actions.Contains(RoleActionType.RoleAction.DocumentationEdit),
        };

        return this;
    }

    public ProcedureEntityDTOBuilder SetScript(Procedures data, bool hasPermissions)
    {
        // The script is set only with permission and a non-blank definition; when hasPermissions
        // is true, data must not be null, since it is read without a check.
        if (hasPermissions && !string.IsNullOrWhiteSpace(data.Definition))
        {
            dto.Script = new ScriptDTO(data.Definition);
        }

        return this;
    }

    public ProcedureEntityDTOBuilder SetParentObject(SimpleAssetDTO parentObject)
    {
        // A null parent keeps any value set earlier.
        if (parentObject != null)
        {
            dto.ParentObject = parentObject;
        }
        return this;
    }

    public ProcedureEntityDTOBuilder SetBadgeDefinitions(List<BadgeForObjectDto> badgeDefinitions)
    {
        // Null leaves BadgeDefinitions untouched; otherwise the list is wrapped in a
        // BadgeDefinitionsContainer.
        if (badgeDefinitions != null)
        {
            dto.BadgeDefinitions = new BadgeDefinitionsContainer(badgeDefinitions);
        }

        return this;
    }
}

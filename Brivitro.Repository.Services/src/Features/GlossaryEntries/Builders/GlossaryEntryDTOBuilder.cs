/*
 * Assembles one GlossaryEntryDTO through chained setters that each fill one part and return the
 * builder. Most setters do nothing when their input is null or missing, so callers can chain every
 * step without checking first, and anything skipped stays unset. Steps that write the same
 * property, such as the two custom field setters, overwrite each other. SetParentEntry uses a
 * second builder to produce a nested DTO that holds only base data and badges.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.DataSources.Builders;
using Brivitro.Application.Features.Workflows.Extensions;
using Brivitro.CommonModels.Models.DataSources;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryTermType.Builders;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using Brivitro.Repository.Services.JoinMethods;
using Brivitro.Repository.Services.Services;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.Builders;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;

public class GlossaryEntryDTOBuilder
{
    /// <summary>
    /// Build returns this same instance, so setters called after Build still change the returned
    /// object.
    /// </summary>
    private readonly GlossaryEntryDTO dto = new();

    public GlossaryEntryDTO Build()
    {
        return dto;
    }

    public GlossaryEntryDTOBuilder SetBaseData(GlossaryTerms data)
    {
        if (data is null)
        {
            return this;
        }

        // Title fills both DisplayName and Title. The term type is resolved last, and SetTermType
        // relies on the null check above.
        dto.Id = data.TermId;
        dto.DisplayName = data.Title;
        dto.Title = data.Title;
        dto.GlossaryId = data.DatabaseId;
        dto.ParentEntryId = data.ParentId;
        dto.TypeId = data.TypeId;
        SetTermType(data);

        return this;
    }

    public GlossaryEntryDTOBuilder SetDescription(GlossaryTerms data)
    {
        if (data is null)
        {
            return this;
        }

        // Both the formatted and the plain description are always joined into one DescriptionDTO.
        dto.Description = new DescriptionDTOBuilder()
            .JoinDescriptionFormatted(data.Description, condition: true)
            .JoinDescriptionPlain(data.DescriptionPlain, condition: true)
            .Description;

        return this;
    }

    public GlossaryEntryDTOBuilder SetAIDescription(GlossaryTerms data, bool condition)
    {
        // The AI description is added only when the caller asks for it; otherwise DescriptionAi
        // stays unset.
        if (data is null || !condition)
        {
            return this;
        }

        dto.DescriptionAi = DescriptionAiDTOBuilder.Build(data.DescriptionAi, data.DescriptionAiBy, data.DescriptionAiCreationDate);

        return this;
    }

    public GlossaryEntryDTOBuilder SetCustomFields(GlossaryTerms data, IEnumerable<CustomFields> definitions)
    {
        if (data is null)
        {
            return this;
        }

        // This and SetCustomFieldsWithDefinitions both assign dto.CustomFields, and the later call
        // wins.
        dto.CustomFields = new CustomFieldJoinMethod()
            .JoinCustomFields(definitions, data);

        return this;
    }

    public GlossaryEntryDTOBuilder SetCustomFieldsWithDefinitions(GlossaryTerms data, IEnumerable<CustomFields> definitions)
    {
        if (data is null)
        {
            return this;
        }

        dto.CustomFields = new CustomFieldJoinMethod()
            .JoinCustomFieldsWithDefinitions(definitions, data);

        return this;
    }

    public GlossaryEntryDTOBuilder SetGlossary(SimpleDataSourceModel glossary)
    {
        if (glossary is null)
        {
            return this;
        }

        dto.SimpleGlossary = new SimpleDataSourceDTOBuilder()
            .SetBaseData(glossary)
            .Build();

        return this;
    }

    public GlossaryEntryDTOBuilder SetGlossary(int? glossaryId, IEnumerable<SimpleDataSourceModel> glossaries)
    {
        // A null list or no item with a matching Id yields null, and the overload below then
        // leaves SimpleGlossary unset.
        SimpleDataSourceModel glossary = glossaries?.FirstOrDefault(dataSource =>
            dataSource.Id == glossaryId);

        return SetGlossary(glossary);
    }

    public GlossaryEntryDTOBuilder SetRating(RatingDTO data)
    {
        // The value is taken as given, so passing null clears an earlier rating.
        dto.Rating = data;

        return this;
    }

    public GlossaryEntryDTOBuilder SetWorkflowStatus(WorkflowStatusDTO data)
    {
        dto.Status = data;

        return this;
    }

    public GlossaryEntryDTOBuilder SetWorkflowStatus(int? workflowStatusId, IEnumerable<WorkflowStatuses> workflowStatuses)
    {
        // Both inputs are needed to resolve a status; if either is missing, Status keeps its
        // previous value.
        if (workflowStatusId == null || workflowStatuses == null)
        {
            return this;
        }

        WorkflowStatusDTO statusDto = workflowStatuses.GetWorkflowStatusDTO(workflowStatusId);

        return SetWorkflowStatus(statusDto);
    }

    public GlossaryEntryDTOBuilder SetMetadata(GlossaryTerms data)
    {
        if (data is null)
        {
            return this;
        }

        dto.Metadata = MetadataDTO.From(data);

        return this;
    }

    public GlossaryEntryDTOBuilder SetParentEntry(GlossaryTerms parent, BadgesDictionary<BadgeForObjectDto> badgeDefinitions)
    {
        if (parent is null)
        {
            return this;
        }

        // The parent gets its own builder and only base data, with no description, custom fields
        // or permissions, which keeps the nested entry small.
        GlossaryEntryDTOBuilder parentEntryBuilder = new GlossaryEntryDTOBuilder()
            .SetBaseData(parent);

        if (badgeDefinitions is not null)
        {
            // Badges are looked up by the parent's TermId together with the term object type, so
            // badges of other object types with the same id are not picked up.
            parentEntryBuilder
            .SetBadgeDefinitions(badgeDefinitions
                        .GetValueOrEmptyList(
                            parent.TermId,
                            Shared.Enums.SharedObjectTypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.Term)));
        }

        dto.ParentEntry = parentEntryBuilder.Build();

        return this;
    }

    public GlossaryEntryDTOBuilder SetPermissions(int termId, IDictionary<int, RoleAction[]> permissions)
    {
        // A missing entry, a null map or an empty action array leaves Permissions null rather than
        // setting it to false. For example, with {5: [DocumentationEdit]}, termId 5 gives true and
        // termId 6 leaves Permissions unset.
        if (permissions == null || !permissions.TryGetValue(termId, out RoleAction[] permissionsRoleAction) ||
            !permissionsRoleAction.Any())
        {
            return this;
        }

        dto.Permissions = new CollectionPermissionDTO
        {
            HasDocumentationEdit = permissionsRoleAction.Contains(RoleAction.DocumentationEdit),
        };

        return this;
    }

    public GlossaryEntryDTOBuilder SetLookups(int termId, IDictionary<int, List<LookupDTO>> linkedLookupsDictionary)
    {
        // Lookups are assigned only when the term has a non-empty list, so LinkedLookups is null
        // rather than empty when the term has none.
        if (linkedLookupsDictionary == null || !linkedLookupsDictionary.TryGetValue(termId, out List<LookupDTO> linkedLookups) ||
            !linkedLookups.Any())
        {
            return this;
        }

        dto.LinkedLookups = linkedLookups;

        return this;
    }

    public GlossaryEntryDTOBuilder SetBadgeDefinitions(List<BadgeForObjectDto> badgeDefinitions)
    {
        // A null list keeps any existing BadgeDefinitions.
        if (badgeDefinitions is not null)
        {
            dto.BadgeDefinitions = new BadgeDefinitionsContainer(badgeDefinitions);
        }

        return this;
    }

    private GlossaryEntryDTOBuilder SetTermType(GlossaryTerms data)
    {
        // The type DTO is built only when the Type navigation is loaded; otherwise Type stays null
        // even if TypeId is set.
        if (data.Type is null)
        {
            return this;
        }

        dto.Type = new GlossaryTermTypeDTOBuilder()
            .Build(data.Type);

        return this;
    }
}

/*
 * Fills one GlossaryDTO from a glossary entity through chained calls that each set one part and
 * return the builder, so callers pick only the joins they need before calling Build. The
 * constructor creates the empty result and the join helpers, and every step writes into that same
 * result. Steps that target the same property overwrite each other, so the last one called wins.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Glossaries.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.JoinMethods;
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.Glossaries.Builders;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
using Databases = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

public class GlossaryDTOBuilder
{
    private readonly MetadataJoinMethod metadataJoin;
    private readonly CustomFieldJoinMethod customFieldsJoin;
    private readonly DescriptionJoinMethod descriptionJoin;
    /// <summary>
    /// Build hands out this same instance rather than a copy, so join calls made after Build still
    /// change the object already returned.
    /// </summary>
    private readonly GlossaryDTO result;
    private readonly Databases glossary;

    public GlossaryDTOBuilder(Databases glossary)
    {
        customFieldsJoin = new CustomFieldJoinMethod();
        metadataJoin = new MetadataJoinMethod();
        descriptionJoin = new DescriptionJoinMethod();
        result = new GlossaryDTO();
        this.glossary = glossary;
    }

    public GlossaryDTO Build()
    {
        return result;
    }

    /// <summary>
    /// Title goes into both DisplayName and Title, and the glossary's DatabaseId becomes the DTO's
    /// Id.
    /// </summary>
    public GlossaryDTOBuilder Default()
    {
        result.Id = glossary.DatabaseId;
        result.DisplayName = glossary.Title;
        result.Title = glossary.Title;

        return this;
    }

    public GlossaryDTOBuilder JoinMetadata()
    {
        // The metadata join is asked for exactly one join kind, so it only contributes metadata.
        ObjectsJoins[] joins = new[] { ObjectsJoins.Metadata };

        result.Metadata = metadataJoin.JoinMetadata(glossary, joins);

        return this;
    }

    public GlossaryDTOBuilder JoinCustomFields(IEnumerable<CustomFields> definitions)
    {
        // This and JoinCustomFieldsWithDefinitions both assign result.CustomFields, so calling
        // both keeps only the second result.
        result.CustomFields = customFieldsJoin.JoinCustomFields(definitions, glossary);

        return this;
    }

    public GlossaryDTOBuilder JoinCustomFieldsWithDefinitions(IEnumerable<CustomFields> definitions)
    {
        result.CustomFields = customFieldsJoin.JoinCustomFieldsWithDefinitions(definitions, glossary);

        return this;
    }

    public GlossaryDTOBuilder JoinDescriptionFormatted()
    {
        // The formatted and plain variants both write result.Description, and the later call
        // replaces the earlier one.
        ObjectsJoins[] joins = new[] { ObjectsJoins.DescriptionFormatted };

        result.Description = descriptionJoin.JoinDescription(glossary, joins);

        return this;
    }

    public GlossaryDTOBuilder JoinDescriptionPlain()
    {
        ObjectsJoins[] joins = new[] { ObjectsJoins.DescriptionPlain };

        result.Description = descriptionJoin.JoinDescription(glossary, joins);

        return this;
    }

    public GlossaryDTOBuilder JoinHasEditPermission(IEnumerable<PermissionsObjectFullModel> permissionObjects)
    {
        // The permission is checked against this glossary's DatabaseId. The DTO carries only the
        // DocumentationEdit flag, and any earlier Permissions object is replaced.
        result.Permissions = new CollectionPermissionDTO
        {
            HasDocumentationEdit = Application.Features.Permissions.Tools.PermissionTools.IsPermittedToAction(RoleAction.DocumentationEdit, permissionObjects, glossary.DatabaseId),
        };

        return this;
    }

    public GlossaryDTOBuilder SetBadgeDefinitions(List<BadgeForObjectDto> badgeDefinitions)
    {
        // A null list leaves any existing BadgeDefinitions untouched instead of clearing it.
        if (badgeDefinitions is not null)
        {
            result.BadgeDefinitions = new BadgeDefinitionsContainer(badgeDefinitions);
        }

        return this;
    }
}

/*
 * Maps one Lookups entity to a LookupDTO without touching the database: every extra part, from
 * custom field definitions to data sources and permissions, comes in as an argument. Each call
 * writes a property on one shared result object and returns the builder, so calls chain freely.
 * Order matters only where two calls write the same property, such as the two description joins or
 * the two custom-field joins; there the later call overwrites the earlier value. Build returns
 * that same instance, not a copy.
 */
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.DataSources.Builders;
using Brivitro.Application.Features.Workflows.Extensions;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Builders;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using Brivitro.Repository.Services.Features.Lookups.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using Brivitro.Repository.Services.JoinMethods;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.Lookups.Builders;
using CustomFields = Brivitro.Repository.EntityFrameworkModel.Models.CustomFields;
using Lookups = Brivitro.Repository.EntityFrameworkModel.Models.Lookups;

/// <summary>
/// Fluent builder over one Lookups row. The constructor fills the base data (id, names, data
/// source id); each Join call fills one more part of the same result.
/// </summary>
public class LookupDTOBuilder
{
    /// <summary>
    /// Join helpers created per builder and used by JoinMetadata and the custom-field joins.
    /// </summary>
    private readonly MetadataJoinMethod metadataJoin;
    private readonly CustomFieldJoinMethod customFieldsJoin;
    private readonly LookupDTO result;
    private readonly Lookups lookup;

    public LookupDTOBuilder(Lookups lookup)
    {
        metadataJoin = new MetadataJoinMethod();
        customFieldsJoin = new CustomFieldJoinMethod();
        this.lookup = lookup;
        // DisplayNameTool combines the name and title, here with an empty string as its first
        // argument.
        result = new LookupDTO
        {
            Id = lookup.LookupId,
            DatabaseId = lookup.DatabaseId,
            Name = lookup.Name,
            Title = lookup.Title,
            DisplayName = DisplayNameTool.CreateDisplayName(string.Empty, lookup.Name, lookup.Title, false),
        };
    }

    public LookupDTO Build()
    {
        return result;
    }

    public LookupDTOBuilder JoinMetadata()
    {
        // Only ObjectsJoins.Metadata is asked for from the helper.
        result.Metadata = metadataJoin.JoinMetadata(lookup, new[] { ObjectsJoins.Metadata });

        return this;
    }

    /// <summary>
    /// Formatted and plain description together; JoinDescriptionPlain replaces it with the plain
    /// text only, so the last of the two wins.
    /// </summary>
    public LookupDTOBuilder JoinDescription()
    {
        result.Description = new DescriptionDTOBuilder()
            .JoinDescriptionFormatted(lookup.Description, condition: true)
            .JoinDescriptionPlain(lookup.DescriptionPlain, condition: true)
            .Description;

        return this;
    }

    public LookupDTOBuilder JoinDescriptionPlain()
    {
        // A fresh DescriptionDTOBuilder is used, so formatted text set by an earlier
        // JoinDescription is not carried over.
        result.Description = new DescriptionDTOBuilder()
            .JoinDescriptionPlain(lookup.DescriptionPlain, condition: true)
            .Description;

        return this;
    }

    /// <summary>
    /// The comment of the glossary mapping that links the lookup to an entry.
    /// </summary>
    public LookupDTOBuilder JoinEntryMappingComment(string comment)
    {
        // Fills Comment, not Description, so it does not clash with the description joins.
        result.Comment = new PlainDescriptionDTOBuilder()
            .JoinPlainDescription(comment, condition: true)
            .PlainDescription;

        return this;
    }

    public LookupDTOBuilder JoinCustomFields(IEnumerable<CustomFields> definitions)
    {
        result.CustomFields = customFieldsJoin.JoinCustomFields(definitions, lookup);

        return this;
    }

    public LookupDTOBuilder JoinCustomFieldsWithDefinitions(IEnumerable<CustomFields> definitions)
    {
        // Writes the same CustomFields property as JoinCustomFields; whichever runs last wins.
        result.CustomFields = customFieldsJoin.JoinCustomFieldsWithDefinitions(definitions, lookup);

        return this;
    }

    public LookupDTOBuilder JoinDatabase(SimpleDataSourceModel dataSource)
    {
        // A null source returns early, which keeps any Database value set before instead of
        // clearing it.
        if (dataSource is null)
        {
            return this;
        }

        // Only the base data of the source is copied into the DTO.
        result.Database = new SimpleDataSourceDTOBuilder()
            .SetBaseData(dataSource)
            .Build();

        return this;
    }

    /// <summary>
    /// Picks the data source whose Id is the lookup's DatabaseId; no match leaves Database unset.
    /// </summary>
    public LookupDTOBuilder JoinDatabase(IEnumerable<SimpleDataSourceModel> dataSources)
    {
        // A null list and a list without a match both end in the null check of the overload above.
        return JoinDatabase(dataSources?.FirstOrDefault(dataSource => dataSource.Id == lookup.DatabaseId));
    }

    public LookupDTOBuilder JoinWorkflowStatus(IEnumerable<WorkflowStatuses> workflowStatuses)
    {
        // A null list leaves Status as it was; an empty list still reaches GetWorkflowStatusDTO
        // with the lookup's WorkflowStatusId.
        if (workflowStatuses is null)
        {
            return this;
        }

        result.Status = workflowStatuses.GetWorkflowStatusDTO(lookup.WorkflowStatusId);

        return this;
    }

    /// <summary>
    /// Always sets Permissions, with false when the objects do not grant DocumentationEdit for this
    /// lookup id.
    /// </summary>
    public LookupDTOBuilder JoinPermissions(IEnumerable<PermissionsObjectFullModel> permissionObjects)
    {
        // Replaces any earlier Permissions object with a new one that carries only this flag.
        result.Permissions = new CollectionPermissionDTO
        {
            HasDocumentationEdit = Application.Features.Permissions.Tools.PermissionTools.IsPermittedToAction(RoleAction.DocumentationEdit, permissionObjects, lookup.LookupId),
        };

        return this;
    }

    public LookupDTOBuilder JoinLinkedContainers(LinkedContainersDTO linkedContainers)
    {
        // Stored as given, null included, replacing any earlier value; JoinRating works the same
        // way.
        result.LinkedContainers = linkedContainers;

        return this;
    }

    public LookupDTOBuilder JoinRating(RatingDTO rating)
    {
        result.Rating = rating;

        return this;
    }

    public LookupDTOBuilder SetBadgeDefinitions(List<BadgeForObjectDto> badgeDefinitions)
    {
        // Null leaves BadgeDefinitions unchanged, while an empty list still produces a container.
        if (badgeDefinitions is not null)
        {
            result.BadgeDefinitions = new BadgeDefinitionsContainer(badgeDefinitions);
        }

        return this;
    }
}

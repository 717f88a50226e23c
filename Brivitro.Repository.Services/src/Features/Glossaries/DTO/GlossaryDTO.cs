/*
 * Read model for one glossary: identity, description, custom fields, metadata, rating, linked
 * containers, permissions and badge definitions. GlossaryDTOBuilder fills it step by step, so
 * properties whose step was not called stay null or default.
 */
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;

namespace Brivitro.Repository.Services.Features.Glossaries.DTO;
public class GlossaryDTO : ILinkedContainersDTO
{
    public int Id { get; set; }

    /// <summary>
    /// GlossaryDTOBuilder.Default sets this and Title to the same glossary title.
    /// </summary>
    public string DisplayName { get; set; }

    public string Title { get; set; }

    public DescriptionDTO Description { get; set; }

    public Application.Features.CustomFields.Models.CustomFieldDTO[] CustomFields { get; set; }

    public Application.Common.Models.MetadataDTO Metadata { get; set; }

    public RatingDTO Rating { get; set; }

    public LinkedContainersDTO LinkedContainers { get; set; }

    public bool IsViewableOnly { get; set; }

    /// <summary>
    /// When set by GlossaryDTOBuilder, this holds only the DocumentationEdit flag.
    /// </summary>
    public CollectionPermissionDTO Permissions { get; set; }

    public BadgeDefinitionsContainer BadgeDefinitions { get; set; }
}

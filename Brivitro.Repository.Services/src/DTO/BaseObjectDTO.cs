/*
 * Carries one catalogued database object to callers: its identity and naming, its owning database
 * in two shapes, lookup-style class, type, status and source values, descriptions, custom fields,
 * metadata, rating, linked containers and parent. It holds no behaviour of its own. Only the
 * Formatted part of Description is transformed, because DescriptionDTO decodes HTML in its setter,
 * while DescriptionSource keeps plain text only.
 */
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;
using Brivitro.Repository.Services.Features.Feedback.DTO;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedContainers.Interfaces;
using Brivitro.Repository.Services.Features.InformationArchitecture.LinkedDomainArea.Models.DTO;
using System;

namespace Brivitro.Repository.Services.DTO;
public class BaseObjectDTO : ILinkedContainersDTO
{
    public int Id { get; set; }
    public string DisplayName { get; set; }
    public string DisplayNameWithoutTitle { get; set; }
    public string Title { get; set; }
    public int DatabaseId { get; set; }
    public BaseDatabaseDTO Database { get; set; }
    public SimpleDataSourceDTO SimpleDatabase { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public ValueNameDTO Class { get; set; }
    public ValueNameDTO Type { get; set; }
    public ValueNameDTO Status { get; set; }
    public ValueNameDTO Source { get; set; }
    /// <summary>
    /// Typed as DescriptionDTO, so any Formatted value assigned here passes through the HTML
    /// decoder; DescriptionSource uses the plain base type and is not decoded.
    /// </summary>
    public DescriptionDTO Description { get; set; }
    public PlainDescriptionDTO DescriptionSource { get; set; }
    public Application.Features.CustomFields.Models.CustomFieldDTO[] CustomFields { get; set; }
    public DatabaseObjectMetadataDTO Metadata { get; set; }
    public RatingDTO Rating { get; set; }
    public LinkedContainersDTO LinkedContainers { get; set; }

    /// <summary>
    /// Parent object (ie. Table for Column)
    /// </summary>
    public SimpleAssetDTO ParentObject { get; set; }
}

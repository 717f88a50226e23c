/*
 * Defines the grid query result, a list of rows that each carry custom fields plus counts,
 * description, badges and last import time.
 */
using System.Collections.Generic;
using Brivitro.CommonModels.Attributes;
using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Features.Badges.Models;

namespace Brivitro.Application.Features.DataSources.Queries.GetDatabaseGrid;

public record GetDatabaseGridQueryResponse(List<DatabaseGridQueryDTO> Items);

public class DatabaseGridQueryDTO : CustomFieldsData
{
    public int Id { get; init; }
    public string DisplayName { get; init; }
    /// <summary>
    /// This, Badges and LastImported have setters while the rest are init-only, because permission
    /// masking overwrites them after the row is built.
    /// </summary>
    public string DescriptionPlain { get; set; }
    public string Type { get; init; }
    public int Datasets { get; init; }
    public int Programs { get; init; }
    public List<BadgeForObjectDto> Badges { get; set; }

    [DateTimeUtc]
    public DateTime? LastImported { get; set; }
}

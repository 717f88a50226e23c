/*
 * Defines the DTOs for databases: a full DatabaseDTO that adds a list of available type names to
 * the shared base, a grid row record, and a per-database statistics record.
 */
using Brivitro.Persistence.Features.Badges.Models;
using Brivitro.Persistence.Common.Models;
using Brivitro.CommonModels.Attributes;
using Brivitro.Repository.Services.DTO;
using Brivitro.Repository.Services.Features.DatabasesShared.DTO;

namespace Brivitro.Repository.Services.Features.Databases.DTO;

public class DatabaseDTO : BaseDatabaseDTO
{
    public IList<string> AvailableTypes { get; set; }

    public DatabaseDTO() : base()
    {
        this.AvailableTypes = new List<string>();
    }
}

public record DatabaseGridRowDTO(
    int Id,
    string DisplayName,
    PlainDescriptionDTO Description,
    ValueNameDTO Dbms,
    ValueNameDTO Class,
    [property: DateTimeUtc] DateTime? LastImport)
{
    /// <summary>
    /// Defaults to true, so a row allows its last import unless a caller sets it false.
    /// </summary>
    public bool LastImportPermitted { get; init; } = true;

    public BadgeDefinitionsContainer? BadgeDefinitions { get; set; }
}

public record DatabaseGridStatisticsDTO
{
    public int Id { get; init; }
    public int DataSetCount { get; init; }
    public int ProgramCount { get; init; }
}

/*
 * Extends the command model with a RebuildDictionary flag for updates.
 */
namespace Brivitro.Persistence.Features.CustomFields.Models;

/// <summary>
/// The other eight parameters reuse the inherited properties, so TypeEnum carries over.
/// </summary>
public record CustomFieldUpdateCommandModel(int? Id, string Title, string Type, string Definition, string Format, string Description, bool Pinned, CustomFieldVisibilityModel Visibilities, bool RebuildDictionary)
    : CustomFieldCommandModel(Id, Title, Type, Definition, Format, Description, Pinned, Visibilities);

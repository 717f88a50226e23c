/*
 * Extends the base metadata with optional database-level creation and modification timestamps plus
 * import date and importer.
 */
using System;
using Brivitro.CommonModels.Attributes;

namespace Brivitro.Public.Models.Public.v1.Common;

public class ObjectMetadataResponse : MetadataResponse
{
    [DateTimeUtc]
    public DateTime? DatabaseCreationDate { get; set; }

    [DateTimeUtc]
    public DateTime? DatabaseLastModificationDate { get; set; }

    [DateTimeUtc]
    public DateTime? ImportDate { get; set; }

    public string? ImportedBy { get; set; }
}

/*
 * Carries creation and last-modification timestamps with the matching user names and a source
 * string, all optional and settable.
 */
using System;
using Brivitro.CommonModels.Attributes;

namespace Brivitro.Public.Models.Public.v1.Common;

public class MetadataResponse
{
    [DateTimeUtc]
    public DateTime? CreationDate { get; set; }

    public string? CreatedBy { get; set; }

    [DateTimeUtc]
    public DateTime? LastModificationDate { get; set; }

    public string? ModifiedBy { get; set; }

    public string? Source { get; set; }
}

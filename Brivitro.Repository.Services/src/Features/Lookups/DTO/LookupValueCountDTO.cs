/*
 * Holds a row count and its creation date, which carries the DateTimeUtc attribute.
 */
using Brivitro.CommonModels.Attributes;
using System;

namespace Brivitro.Repository.Services.Features.Lookups.DTO;

public class LookupValueCountDTO
{
    public long RowCount { get; init; }
    [DateTimeUtc]
    public DateTime CreationDate { get; init; }
}

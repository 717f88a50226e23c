/*
 * Holds the last incremental and last full reload times, each nullable and marked with the
 * DateTimeUtc attribute.
 */
using Brivitro.CommonModels.Attributes;
using System;

namespace Brivitro.Repository.Services.Features.Keyword.DTOS.Statistics;

public class KeywordReloadInfoDTO
{
    [DateTimeUtc] public DateTime? LastIncrementalReload { get; init; } 
    
    [DateTimeUtc] public DateTime? LastFullReload { get; init; }
}

/*
 * Carries the lineage cache recalculation time, nullable and marked as UTC.
 */
using Brivitro.CommonModels.Attributes;

namespace Brivitro.Application.Features.DataLineage.Commands.RefreshDataLineageCache;

public record RefreshDataLineageCacheResponse([DateTimeUtc] DateTime? RecalculationDateTime);

/*
 * Command with no parameters asking for the data lineage cache to be rebuilt.
 */
using Brivitro.Application.Common.Interfaces.Mediator;

namespace Brivitro.Application.Features.DataLineage.Commands.RefreshDataLineageCache;

public record RefreshDataLineageCacheCommand() : ICommandRequest<RefreshDataLineageCacheResponse>;

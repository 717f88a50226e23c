/*
 * Writes system events through two calls: CreateAsync stores a CreateSystemEvent and yields an
 * int, while UpdateAsync applies an UpdateSystemEvent and yields no value.
 */
using System.Threading;
using Brivitro.Persistence.Features.SystemEvents.Models;

namespace Brivitro.Persistence.Features.SystemEvents.Interfaces;

public interface ISystemEventsRepository
{
    Task<int> CreateAsync(CreateSystemEvent createSystemEvent, CancellationToken cancellationToken = default);
    Task UpdateAsync(UpdateSystemEvent updateSystemEvent, CancellationToken cancellationToken = default);
}

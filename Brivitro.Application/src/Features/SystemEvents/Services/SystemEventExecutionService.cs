/*
 * Wraps an action in a system event record: it creates the event first, times the action with the
 * UTC clock, then updates the event with elapsed milliseconds and the result, returning that
 * result unchanged.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.SystemEvents.Models;

namespace Brivitro.Application.Features.SystemEvents.Services;

public class SystemEventExecutionService : ISystemEventExecutionService
{
  private IUnitOfWork unitOfWork;

  public SystemEventExecutionService(IUnitOfWork unitOfWork)
  {
    this.unitOfWork = unitOfWork;
  }

  public async Task<Result> Execute(
    Func<CancellationToken, Task<Result>> action, string eventName, CancellationToken cancellationToken)
  {
    var systemEventId =
      await unitOfWork.SystemEventsRepository.CreateAsync(new CreateSystemEvent(eventName), cancellationToken);

    var start = DateTime.UtcNow;

    // If the action throws, the update below does not run.
    var result = await action(cancellationToken);

    var duration = DateTime.UtcNow - start;
    // The cast truncates, so 1234.9 ms is stored as 1234.
    await unitOfWork.SystemEventsRepository.UpdateAsync(new UpdateSystemEvent(systemEventId, (int)duration.TotalMilliseconds, result),
      cancellationToken);

    return result;
  }
}

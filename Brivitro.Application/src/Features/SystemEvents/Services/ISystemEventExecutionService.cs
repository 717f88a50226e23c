/*
 * Runs a Result-returning action under an event name, passing in a cancellation token, and returns
 * the action's overall Result.
 */
using Brivitro.Persistence.Common.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.SystemEvents.Services;

public interface ISystemEventExecutionService
{
    Task<Result> Execute(Func<CancellationToken, Task<Result>> action, string eventName, CancellationToken cancellationToken);
}

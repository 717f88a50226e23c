/*
 * Declares a single asynchronous boolean check whose cancellation token is optional.
 */
namespace Brivitro.Repository.Services.Features.Profiling.Interfaces;

public interface IProfilingAccessibilityService
{
	Task<bool> IsEnabled(CancellationToken cancellationToken = default);
}

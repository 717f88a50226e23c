/*
 * Runs the given install delegate under a one-slot SemaphoreSlim, so callers sharing one instance
 * run it one at a time.
 */
using Brivitro.AccountLicense.Interfaces;

namespace Brivitro.AccountLicense.Interfaces;

public class WorkflowLicenseSetterSemaphore : IWorkflowLicenseSetterSemaphore
{
    private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1);

    public async Task ProcessSemaphore(Func<Task> installWorkflowLogic)
    {
        await semaphore.WaitAsync();

        try
        {
            await installWorkflowLogic();
        }
        finally
        {
            // Releasing in finally keeps the slot free even when the delegate throws.
            semaphore.Release();
        }
    }
}

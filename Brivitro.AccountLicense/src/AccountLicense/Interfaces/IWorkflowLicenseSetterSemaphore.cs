/*
 * Contract for running workflow install logic, passed in as an async delegate.
 */
namespace Brivitro.AccountLicense.Interfaces;
public interface IWorkflowLicenseSetterSemaphore
{
    public Task ProcessSemaphore(Func<Task> installWorkflowLogic);
}

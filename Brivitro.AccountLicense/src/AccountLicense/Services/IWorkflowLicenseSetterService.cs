/*
 * Contract for installing workflows, given whether a workflow license exists.
 */
using System.Threading.Tasks;

namespace Brivitro.AccountLicense.Services;
public interface IWorkflowLicenseSetterService
{
    Task InstallWorkflow(bool hasWorkflowLicense);
}

/*
 * Wraps a ServiceController to start and stop a Windows service and to block until it reports
 * Running or Stopped. Stop returns without acting when the service is already stopped or stopping.
 */
using System.ServiceProcess;

namespace Brivitro.Web.Installer.Services;

internal class ServerServiceManager
{
    public ServiceController Service { get; }

    public ServerServiceManager(ServiceController service)
    {
        Service = service;
    }
        
    public void Start()
    {
        Service.Start();
    }

    public void WaitUntilRunning()
    {
        Service.WaitForStatus(ServiceControllerStatus.Running);
    }
        
    public void Stop()
    {
        if (Service.Status == ServiceControllerStatus.Stopped || Service.Status == ServiceControllerStatus.StopPending)
            return;
        Service.Stop();
    }

    public void WaitUntilStopped()
    {
        Service.WaitForStatus(ServiceControllerStatus.Stopped);
    }
}

// Stands in for System.ServiceProcess.ServiceController (the Windows service control manager): Start, Stop, Status and
// WaitForStatus on the services of the stand-in host, whose status is kept in
// <ApplicationData>/BrivitroHostStandIns/services.xml (or $BRIVITRO_STANDIN_DIR/services.xml). A service not yet
// recorded is Running, as the web server service (W3SVC) of an IIS host is.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Brivitro.StandIns;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1, StartPending = 2, StopPending = 3, Running = 4, ContinuePending = 5, PausePending = 6, Paused = 7
    }

    public class TimeoutException : SystemException
    {
        public TimeoutException(string message) : base(message) { }
    }

    public class ServiceStatusRecord
    {
        public string Name { get; set; }
        public ServiceControllerStatus Status { get; set; }
    }

    public class ServiceController : IDisposable
    {
        private const string FileName = "services.xml";
        private static readonly object gate = HostStandInState.Gate;
        private static readonly XmlSerializer serializer = HostStandInState.Serializer<List<ServiceStatusRecord>>.Instance;

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; }

        /// <summary>
        /// Records are matched by exact, case-sensitive name, so "w3svc" and "W3SVC" are separate
        /// entries here, whereas Windows treats service names without regard to case.
        /// </summary>
        public ServiceControllerStatus Status => Load().FirstOrDefault(s => s.Name == ServiceName)?.Status ?? ServiceControllerStatus.Running;

        public void Start()
        {
            if (Status == ServiceControllerStatus.Running)
            {
                throw new InvalidOperationException($"An instance of the service '{ServiceName}' is already running.");
            }
            SetStatus(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            if (Status == ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException($"The service '{ServiceName}' has not been started.");
            }
            SetStatus(ServiceControllerStatus.Stopped);
        }

        public void Refresh() { }

        public void WaitForStatus(ServiceControllerStatus desiredStatus) => WaitForStatus(desiredStatus, TimeSpan.MaxValue);

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            var start = DateTime.UtcNow;
            while (Status != desiredStatus)
            {
                if (timeout != TimeSpan.MaxValue && DateTime.UtcNow - start > timeout)
                {
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
            }
        }

        public void Dispose() { }

        private void SetStatus(ServiceControllerStatus status)
        {
            lock (gate)
            {
                var records = Load();
                records.RemoveAll(r => r.Name == ServiceName);
                records.Add(new ServiceStatusRecord { Name = ServiceName, Status = status });
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                using (var stream = File.Create(FilePath))
                {
                    serializer.Serialize(stream, records);
                }
            }
        }

        private static string FilePath => HostStandInState.Path(FileName);

        private static List<ServiceStatusRecord> Load() => HostStandInState.Load(FileName, () => new List<ServiceStatusRecord>());
    }
}

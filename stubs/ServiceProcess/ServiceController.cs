// Stand-in for System.ServiceProcess.ServiceController: the host is the Windows Service Control
// Manager, and Mono's ServiceController throws NotImplementedException on Linux. It is compiled
// into BCC.Core in place of System.ServiceProcess, with the members that the site calls. Each
// service's status is kept in a runtime state file, one "name=status" line a service (the
// appSetting ServiceControlStateFile; start.sh copies stubs/WindowsServices.state there).
// Like the real one, it refuses to start a running service, to stop a stopped one, and to control
// a service that does not exist.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web.Hosting;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController : IDisposable
    {
        private static readonly object fileLock = new object();

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        public ServiceControllerStatus Status
        {
            get
            {
                ServiceControllerStatus status;
                if (!Read().TryGetValue(ServiceName, out status))
                    throw NotFound();
                return status;
            }
        }

        public static ServiceController[] GetServices()
        {
            return Read().Keys.Select(name => new ServiceController(name)).ToArray();
        }

        public void Start()
        {
            Change(ServiceControllerStatus.Running, "An instance of the service is already running.");
        }

        public void Stop()
        {
            Change(ServiceControllerStatus.Stopped, "The service has not been started.");
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            if (Status != desiredStatus)
                throw new System.TimeoutException("Time out has expired and the operation has not been completed.");
        }

        public void Refresh()
        {
        }

        public void Dispose()
        {
        }

        private void Change(ServiceControllerStatus to, string alreadyThere)
        {
            lock (fileLock)
            {
                Dictionary<string, ServiceControllerStatus> services = Read();
                ServiceControllerStatus status;
                if (!services.TryGetValue(ServiceName, out status))
                    throw NotFound();
                if (status == to)
                    throw new InvalidOperationException("Cannot " + (to == ServiceControllerStatus.Running ? "start" : "stop") +
                        " service " + ServiceName + " on computer '.'. " + alreadyThere);
                services[ServiceName] = to;
                File.WriteAllLines(StateFile(), services.Select(s => s.Key + "=" + s.Value));
            }
        }

        private InvalidOperationException NotFound()
        {
            return new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
        }

        private static string StateFile()
        {
            string path = ConfigurationManager.AppSettings["ServiceControlStateFile"];
            return path.StartsWith("~") ? HostingEnvironment.MapPath(path) : path;
        }

        private static Dictionary<string, ServiceControllerStatus> Read()
        {
            lock (fileLock)
            {
                Dictionary<string, ServiceControllerStatus> services =
                    new Dictionary<string, ServiceControllerStatus>(StringComparer.OrdinalIgnoreCase);
                foreach (string line in File.ReadAllLines(StateFile()))
                {
                    int equals = line.LastIndexOf('=');
                    if (equals > 0)
                        services[line.Substring(0, equals).Trim()] =
                            (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), line.Substring(equals + 1).Trim());
                }
                return services;
            }
        }
    }
}

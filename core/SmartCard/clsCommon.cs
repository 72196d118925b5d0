using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceProcess;
using System.Text;

namespace SmartCard.Services
{
    /// <summary>
    /// Starts and stops Windows services.
    /// </summary>
    public static class clsCommon
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Starts the service: true with the status reached in text, or false with the reason.
        /// </summary>
        public static bool StartService(string serviceName, out StringBuilder text)
        {
            return Control(serviceName, ServiceControllerStatus.Running, out text);
        }

        /// <summary>
        /// Stops the service: true with the status reached in text, or false with the reason.
        /// </summary>
        public static bool StopService(string serviceName, out StringBuilder text)
        {
            return Control(serviceName, ServiceControllerStatus.Stopped, out text);
        }

        /// <summary>
        /// The services of those names that exist, with their status: a table of ServiceName and
        /// ServiceStatus.
        /// </summary>
        public static DataTable GetServices(IEnumerable<string> names)
        {
            HashSet<string> wanted = new HashSet<string>(names, StringComparer.OrdinalIgnoreCase);
            DataTable services = new DataTable();
            services.Columns.Add("ServiceName");
            services.Columns.Add("ServiceStatus");
            foreach (ServiceController service in ServiceController.GetServices())
                if (wanted.Contains(service.ServiceName))
                    services.Rows.Add(service.ServiceName, service.Status.ToString());
            return services;
        }

        private static bool Control(string serviceName, ServiceControllerStatus wanted, out StringBuilder text)
        {
            text = new StringBuilder();
            try
            {
                using (ServiceController service = new ServiceController(serviceName))
                {
                    if (wanted == ServiceControllerStatus.Running)
                        service.Start();
                    else
                        service.Stop();
                    service.WaitForStatus(wanted, Timeout);
                    text.Append(service.Status);
                    return true;
                }
            }
            catch (Exception ex)
            {
                text.Append(ex.Message);
                return false;
            }
        }
    }
}

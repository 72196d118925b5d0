using System;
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

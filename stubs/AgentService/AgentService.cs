// Stand-in for the agent web service (served as stubs/web/AgentService.asmx at
// http://127.0.0.1:8081/): keeps the deployment configuration XML in a runtime file
// (stubs/web/App_Data/DeploymentConfiguration.xml, started from the template when missing),
// returns the template, the installed adapters (App_Data/Adapters.xml) and the URLs of its own
// status pages, and records each configuration update in the audit log (EventCode 100502).
using System;
using System.Data;
using System.IO;
using System.Web.Hosting;
using System.Web.Services;
using BCC.Core;
using BCC.Core.Log;

namespace Stubs.Agent
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(Name = "AgentServiceSoap", Namespace = "http://tempuri.org/")]
    public class AgentService : WebService
    {
        private static readonly object fileLock = new object();

        private static string ConfigFile { get { return HostingEnvironment.MapPath("~/App_Data/DeploymentConfiguration.xml"); } }
        private static string TemplateFile { get { return HostingEnvironment.MapPath("~/App_Data/DeploymentConfiguration.template.xml"); } }

        [WebMethod]
        public string ExecuteGetConfig()
        {
            lock (fileLock)
                return File.ReadAllText(File.Exists(ConfigFile) ? ConfigFile : TemplateFile);
        }

        /// <summary>
        /// Stores the configuration; the trailing &lt;BR/&gt; that the site appends stands for a
        /// line break.
        /// </summary>
        [WebMethod]
        public void ExecuteUpdateConfig(string config, string userHostAddress)
        {
            if (config.EndsWith("<BR/>", StringComparison.OrdinalIgnoreCase))
                config = config.Substring(0, config.Length - 5) + Environment.NewLine;
            lock (fileLock)
                File.WriteAllText(ConfigFile, config);
            BCCEventLog.LogEvent(new BCCWebAuditEvent(EventTransactionTypeEnumeration.DEPLOYMENTCONFIGURATION_001,
                new BCCEventMsg(EventSeverityEnumeration.kInformational, EventActivityStatusEnumeration.kSucceeded,
                    EventOutcomeIndicatorEnumeration.kExecutionSuccess,
                    string.Format("Deployment configuration updated on {0:yyyy-MM-dd HH:mm:ss} from {1}", DateTime.Now, userHostAddress))));
        }

        [WebMethod]
        public string ExecuteGetTemplate()
        {
            return File.ReadAllText(TemplateFile);
        }

        [WebMethod]
        public DataSet ExecuteGetAdapterList(out string status)
        {
            DataSet adapters = new DataSet("Adapters");
            adapters.ReadXml(HostingEnvironment.MapPath("~/App_Data/Adapters.xml"));
            status = "OK";
            return adapters;
        }

        /// <summary>The URL of the status page of the web authentication services, or of the service broker.</summary>
        [WebMethod]
        public DataSet ExecuteGetStatus(bool webAuthServices)
        {
            DataTable table = new DataTable("Status");
            table.Columns.Add("URL");
            table.Rows.Add(new Uri(Context.Request.Url, "Status.aspx?service=" +
                (webAuthServices ? "WebAuthServices" : "ServiceBroker")).ToString());
            DataSet status = new DataSet("Status");
            status.Tables.Add(table);
            return status;
        }
    }
}

/*
 * Calls the agent's SOAP operations synchronously. Each method passes its own name and its
 * arguments to Invoke, which builds a literal, wrapped document request from the method's
 * SoapDocumentMethod attribute and returns the response's values as an object array. A caller sets
 * Url, and Timeout if needed, before the first call.
 */
using System.ComponentModel;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace BonusTalkAgent
{
    /// <summary>
    /// SOAP client of the agent web service, in the form that a web reference makes; the caller
    /// sets Url and Timeout.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "AgentServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class BonusTalkAgent : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/ExecuteGetConfig", RequestNamespace = "http://tempuri.org/",
            ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ExecuteGetConfig()
        {
            // Invoke finds the operation by this name among the class's methods, so the string has
            // to stay equal to the method's name.
            object[] results = Invoke("ExecuteGetConfig", new object[0]);
            // Element 0 of the results is always the operation's return value.
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/ExecuteUpdateConfig", RequestNamespace = "http://tempuri.org/",
            ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ExecuteUpdateConfig(string config, string userHostAddress)
        {
            // The arguments go in the order of the method's parameters; the operation returns
            // nothing, so the results array is not read.
            Invoke("ExecuteUpdateConfig", new object[] { config, userHostAddress });
        }

        [SoapDocumentMethod("http://tempuri.org/ExecuteGetTemplate", RequestNamespace = "http://tempuri.org/",
            ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ExecuteGetTemplate()
        {
            object[] results = Invoke("ExecuteGetTemplate", new object[0]);
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/ExecuteGetAdapterList", RequestNamespace = "http://tempuri.org/",
            ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet ExecuteGetAdapterList(out string status)
        {
            // Out parameters follow the return value in the results, so the DataSet is at index 0
            // and status at index 1.
            object[] results = Invoke("ExecuteGetAdapterList", new object[0]);
            status = (string)results[1];
            return (DataSet)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/ExecuteGetStatus", RequestNamespace = "http://tempuri.org/",
            ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal,
            ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet ExecuteGetStatus(bool webAuthServices)
        {
            // The flag is sent as the operation's only argument.
            object[] results = Invoke("ExecuteGetStatus", new object[] { webAuthServices });
            return (DataSet)results[0];
        }
    }
}

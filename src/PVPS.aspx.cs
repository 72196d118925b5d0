using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BCC.Core;
using BCC.Core.Security;

/// <summary>
/// Summary description for pvps.
/// </summary>
public partial class PartnerWebService : System.Web.UI.Page
{ 
    /// <summary>
    /// Wrapper giving access to the partner web services
    /// </summary>
    public ServicesWrapper servicesWrapper;

    /// <summary>
    /// Web Services Count global
    /// </summary>
    const int WebServicesCount = 4;

    /// <summary>
    /// Enum of Web Services
    /// </summary>
    public enum WebServices
    {
        TransferFirstPartySafeAccount,
        SafeAccountAccess,
        TransferAuthorization,
        PayPortionToRegistrar
    };

    /// <summary>
    /// Initializing PVPS page
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        // Construct a service wrapper, at this point we are losing security context so
        // lets temporarely impersonate and endorse with SYSTEM level security ticket.
        CoreServices.SecurityManager.Impersonate(SecurityManager.SystemEndorsement);
        base.OnInit(e);
        servicesWrapper = new ServicesWrapper();
    }

    /// <summary>
    /// Page_Load - Event Handler
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The list is filled only on the first load. Running this on a postback would add the
        // items again.
        if (!IsPostBack) // only execute on the first load of the page
        {
            PrepareWebServices();
        }
    }

    /// <summary>
    /// Handles the services dropdown index change:
    /// saves the selected service and shows its request and endpoint
    /// </summary>
    protected void dListService_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Save selected service to session
        Session["selectedService"] = dListServices.Text;

        // The cases must match the item texts added in PrepareWebServices. A text with no case
        // leaves the request and endpoint as they were.
        switch (dListServices.Text)
        {

            case "TransferFirstPartySafeAccount":
                inpRequest.Text = Services.TransferFirstPartySafeAccount;
                endPoint.Text = servicesWrapper.url(WebServices.TransferFirstPartySafeAccount);
                break;

            case "SafeAccountAccess":
                inpRequest.Text = Services.SafeAccountAccess;
                endPoint.Text = servicesWrapper.url(WebServices.SafeAccountAccess);
                break;

            // SafeAccountAccess6 has no enum member of its own. It sends the v6 request template
            // to the same SafeAccountAccess endpoint.
            case "SafeAccountAccess6":
                inpRequest.Text = Services.SafeAccountAccessv6;
                endPoint.Text = servicesWrapper.url(WebServices.SafeAccountAccess);
                break;

            case "TransferAuthorization":
                inpRequest.Text = Services.TransferAuthorization;
                endPoint.Text = servicesWrapper.url(WebServices.TransferAuthorization);
                break;

            case "PayPortionToRegistrar":
                inpRequest.Text = Services.PayPortionToRegistrar;
                endPoint.Text = servicesWrapper.url(WebServices.PayPortionToRegistrar);
                break;
        }
    }

    /// <summary>
    /// Encode a partition, makes all XML/HTML entities safe so the text can be dumped to a textbox for
    /// testing purposes.
    /// </summary>
    protected string Encode(WebServices webService)
    {
        string result = servicesWrapper.clientFacingServices(webService);
        // A null result is returned as null, without encoding.
        if (result != null)
        {
            // The HTML encoding runs first, so readers must URL-decode before HTML-decoding. For
            // example, "<a>" becomes "&lt;a&gt;" and then "%26lt%3ba%26gt%3b".
            result = Server.HtmlEncode(result);
            result = Server.UrlEncode(result);
        }
        return result;
    }

    /// <summary>
    /// Prepares Web Services to inform Clients of available services
    /// </summary>
    private void PrepareWebServices()
    {
        // WebServicesCount must equal the number of WebServices members. A member added without
        // raising it never reaches the list.
        for (int i = 0; i < WebServicesCount; i++)
        {
            switch (i)
            {
                case (int)WebServices.TransferFirstPartySafeAccount:
                    dListServices.Items.Add("TransferFirstPartySafeAccount");
                    break;
                case (int)WebServices.SafeAccountAccess:
                    dListServices.Items.Add("SafeAccountAccess");
                    // Both SafeAccountAccess entries come from the one enum member, so the list
                    // holds five items for four services.
                    dListServices.Items.Add("SafeAccountAccess6");
                    break;
                case (int)WebServices.TransferAuthorization:
                    dListServices.Items.Add("TransferAuthorization");
                    break;
                case (int)WebServices.PayPortionToRegistrar:
                    dListServices.Items.Add("PayPortionToRegistrar");
                    break;
            }
        }

        // Enable the first service on list
        inpRequest.Text = Services.TransferFirstPartySafeAccount;
        // This mirrors the first list item, so the request, endpoint and session agree before any
        // index change fires.
        endPoint.Text = servicesWrapper.url(WebServices.TransferFirstPartySafeAccount);
        inpRequest.Font.Size = FontUnit.Small;
        Session["selectedService"] = "TransferFirstPartySafeAccount";
    }

    /// <summary>
    /// btnWebServiceCall_Click - Event Handler
    /// invokes the web service
    /// </summary>
    protected void btnWebServiceCall_Click(object sender, System.EventArgs e)
    {
        string result = null;
        string strOutWSResponse = string.Empty;
        string strOutFaultLogFileRequest = string.Empty;
        string strOutFaultLogFileResponse = string.Empty;
        try
        {
            result = WSMessageSender.SendPostSOAP(endPoint.Text, inpRequest.Text, out strOutWSResponse, out strOutFaultLogFileRequest, out strOutFaultLogFileResponse);
            PersistMessagesLocallyToSpecificService(this.dListServices.Text, endPoint.Text, strOutWSResponse, strOutFaultLogFileRequest, strOutFaultLogFileResponse);
        }
        catch (Exception ex)
        {
            // If sending throws, nothing is persisted. If persisting throws, the service's reply
            // is replaced by the exception text.
            result = ex.ToString();
        }

        //display the xml response to screen
        outResponse.Text = result;
        Session["serviceResponse"] = result;
    }

    /// <summary>
    /// Keeps an exchange in the service's own folder under the appSetting MessagesFolder: the
    /// endpoint, the fault log files (when the service answered with a fault) and the response.
    /// </summary>
    private void PersistMessagesLocallyToSpecificService(string service, string endpoint, string response,
        string faultLogFileRequest, string faultLogFileResponse)
    {
        string folder = Path.Combine(Server.MapPath(ConfigurationManager.AppSettings["MessagesFolder"]), service);
        Directory.CreateDirectory(folder);
        // Names are timestamps down to the millisecond. Two calls to one service within the same
        // millisecond overwrite each other's file.
        File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt"),
            "Endpoint: " + endpoint + Environment.NewLine +
            "Fault request: " + faultLogFileRequest + Environment.NewLine +
            "Fault response: " + faultLogFileResponse + Environment.NewLine + Environment.NewLine + response);
    }
        
}

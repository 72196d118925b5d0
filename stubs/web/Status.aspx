<%@ Page Language="C#" %>
<%-- Stand-in: the agent's status page of a service (WebAuthServices or ServiceBroker). --%>
<!DOCTYPE html>
<html>
<head><title><%= HttpUtility.HtmlEncode(Request.QueryString["service"]) %> status</title></head>
<body style="font-family:Verdana;font-size:9pt;">
    <h3><%= HttpUtility.HtmlEncode(Request.QueryString["service"]) %> status</h3>
    <p>Agent host: <%= HttpUtility.HtmlEncode(Environment.MachineName) %>; checked at <%= DateTime.Now %>.</p>
    <p>State: Online</p>
</body>
</html>

<%@ Page Language="C#" MasterPageFile="~/template.master" AutoEventWireup="true" CodeFile="PVPS.aspx.cs" Inherits="PartnerWebService" ValidateRequest="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="leftContentPlaceHolder" runat="server">

  <table border="0" bgcolor="#E9E9E9" bordercolor="#C0C0C0" width="100%" cellpadding="1" cellspacing="0" align="left">
        <tr>
	        <td colspan="2" align="center">
               <asp:Label ID="lblCaption" runat="server" SkinID="PageCaption"></asp:Label>
	        </td>
        </tr>
        <tr>
            <td colspan="2">
                <table border="0" width="100%">
		        <tr>
		            <td>
		                <asp:Image ID="errorImg" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
		            </td>
		            <td width="95%">
		                <asp:Label ID="lblError" runat="server" Visible="false" Width="100%"></asp:Label>
		            </td>
		        </tr>
                </table>
	        </td>
        </tr> 
        <!-- Grid View for activity log -->
        <tr>
            <td colspan="2">
            <asp:SqlDataSource ID="ActivityDataSource" runat="server"
                ProviderName="<%$ ConnectionStrings:authStore.ProviderName %>"
                ConnectionString="<%$ ConnectionStrings:authStore %>"
                SelectCommand="SELECT 'Recent activity' as Comment, [Message] FROM aspnet_WebEvent_Events WHERE EventTime = (select MAX(EventTime) FROM aspnet_WebEvent_Events WHERE EventType = 'BCC.Core.BCCWebAuditEvent' and EventCode = 100301)">
            </asp:SqlDataSource>

 	        <asp:GridView ID="UserActivityGrid" runat="server" Visible="false" Width="100%" ForeColor="#333333"
 	            CellPadding="4" CellSpacing="0" AutoGenerateColumns="false" DataSourceID="ActivityDataSource"
 	            GridLines="None" EmptyDataText="" ShowFooter="false" ShowHeader="false">
 	            <Columns>
 	                <asp:BoundField DataField="Comment">
 	                    <ItemStyle Width="10%" Font-Italic="false" Wrap="true" />
 	                </asp:BoundField>
 	                <asp:BoundField DataField="Message">
 	                    <ItemStyle Width="92%" Font-Italic="false" Wrap="true" />
 	                </asp:BoundField>
 	            </Columns>
 	        </asp:GridView>
            </td>
        </tr>
        <!-- Grid View for activity log -->       
        <tr>
            <td>
            Choose Service:
            </td>
            <td align="left">
                <asp:DropDownList ID="dListServices" runat="server" AutoPostBack="true" Font-Names="Verdana"
                    BorderStyle="Groove" Width="70%" OnSelectedIndexChanged="dListService_SelectedIndexChanged">
                </asp:DropDownList>
	    </td>
        </tr>

        <tr>
            <td>
            URL:
            </td>
            <td align="left" width="80%">
                <asp:UpdatePanel ID="invokeEndpointPanel" runat="server" UpdateMode="Always">
                    <ContentTemplate>            
                        <asp:TextBox ID="endPoint" runat="server" Width="70%" BorderStyle="Groove"></asp:TextBox>
		                <asp:LinkButton ID="submit" runat="server" CssClass="linkConfig" Text="Invoke Endpoint"
		                    OnClientClick="return confirm('Are you ready to submit?');" OnClick="btnWebServiceCall_Click"></asp:LinkButton>
                    </ContentTemplate>
                </asp:UpdatePanel>
                <asp:UpdateProgress ID="evtMain" runat="server" DynamicLayout="true" DisplayAfter="1" AssociatedUpdatePanelID="invokeEndpointPanel">
                    <ProgressTemplate>
                <div>
                    <div>
                        <span>
                            <asp:Image ID="img" runat="server" ImageUrl="~/Images/loading.gif" ImageAlign="AbsMiddle" />
                        </span>
                    </div>
                </div>
                    </ProgressTemplate>
                </asp:UpdateProgress>        
            </td>
        </tr>

        <tr>
            <td width="5%">
            Request:
            </td>
            <td align="left" width="40%">
               <asp:TextBox ID="inpRequest" runat="server" ForeColor="#5D7B9D" BorderStyle="Groove" Wrap="true"
                   TextMode="MultiLine" Rows="15" Columns="100"></asp:TextBox>
    	    </td>
        </tr>
      
            <tr>
                <td width="5%">
                    Response: &nbsp;
                </td>
                <td align="left" width="40%">
                    <asp:UpdatePanel ID="updateResponse" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>  
                        <asp:TextBox ID="outResponse" runat="server" ForeColor="#5D7B9D" BorderStyle="Groove" Wrap="true"
                            TextMode="MultiLine" Rows="15" Columns="100"></asp:TextBox>
                        </ContentTemplate>
                        <Triggers>
                            <asp:AsyncPostBackTrigger ControlID="submit" EventName="Click" />
                        </Triggers>
                    </asp:UpdatePanel>
                </td>
            </tr>   

        </table>
    
    
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="rightContentPlaceHolder" runat="server">
    <table border="0" bordercolor="#5D7B9D" width="100%" cellpadding="0" cellspacing="2" align="center">
        <tr>
            <td align="center">
		    <asp:Label ID="subCaption" runat="server" SkinID="PageCaption"></asp:Label>
            </td>
        </tr>
    </table>
</asp:Content>

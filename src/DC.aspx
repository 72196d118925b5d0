<%@ Page Language="C#" MasterPageFile="~/template.master" AutoEventWireup="true" CodeFile="DC.aspx.cs" Inherits="DeploymentConfiguration" Title="" EnableViewState="true" ValidateRequest="false" %>

<%@ Register Src="~/Controls/AgentIndicator.ascx" TagName="AgentIndicator" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="leftContentPlaceHolder" Runat="Server">

    <table border="0" bgcolor="#E9E9E9" width="99%" cellpadding="0" cellspacing="0" align="left">
        <tr>
            <td align="center">
		        <asp:Label ID="lblCaption" runat="server" SkinID="PageCaption"></asp:Label>
   	        </td>
        </tr>
        <tr>
                <td>
                    <asp:UpdatePanel ID="upError" runat="server" UpdateMode="Conditional">
                    <ContentTemplate>
                        <table border="0" width="100%" bgcolor="#CECECE" cellpadding="0" cellspacing="0" align="left">
                        <tr>
                            <td width="2%" valign="top">
                                <asp:Image ID="errorImg" runat="server" ImageUrl="~/Images/error.png" Visible="false" />
                                <asp:Image ID="okImg" runat="server" Height="" Width="" ImageUrl="~/Images/ok.png" Visible="false" />
		                    </td>
		                    <td width="95%">
		                        <asp:Label ID="lblError" runat="server" Visible="false" Width="100%"></asp:Label>
		                    </td>
		                </tr>
                        </table>
                    </ContentTemplate>
                    <Triggers>
                        <asp:AsyncPostBackTrigger ControlID="submit" EventName="Click" />
                    </Triggers>
                    </asp:UpdatePanel>                    
                </td>
        </tr>
       <tr>
       <td>
	        <!-- Grid View for activity log -->
                <asp:SqlDataSource ID="ActivityDataSource" runat="server"
                    ProviderName="<%$ ConnectionStrings:authStore.ProviderName %>"
                    SelectCommand="SELECT 'Recent activity' as Comment, [Message] FROM aspnet_WebEvent_Events WHERE EventTime = (select MAX(EventTime) FROM aspnet_WebEvent_Events WHERE EventType = 'BCC.Core.BCCWebAuditEvent' and EventCode = 100502)"
                    ConnectionString="<%$ ConnectionStrings:authStore %>">
                </asp:SqlDataSource>

                <asp:GridView ID="UserActivityGrid" runat="server" SkinID="sideTable" Visible="true" Width="100%"
                    ForeColor="#333333" CellPadding="4" CellSpacing="0" AutoGenerateColumns="False"
                    DataSourceID="ActivityDataSource" ShowFooter="False" ShowHeader="False" GridLines="Both"
                    EmptyDataText="No record(s) available">
                    <Columns>
                        <asp:BoundField DataField="Comment">
                            <ItemStyle Width="10%" Font-Italic="False" Wrap="False" />
                        </asp:BoundField>
                        <asp:BoundField DataField="Message">
                            <ItemStyle Width="90%" Font-Italic="False" Wrap="True" />
                        </asp:BoundField>
                    </Columns>
                </asp:GridView>
        </td>
       </tr>
        <tr>
            <td>
            
               <asp:Panel ID="tablePanel" runat="server">
                
                <table border="1" cellpadding="0" cellspacing="0" width="100%" bgcolor="#FFFFCC" bordercolor="#C0C0C0" >
                    <tr><td>
                    <asp:PlaceHolder ID="linkButtonGroup" runat="server" Visible="true"></asp:PlaceHolder>
                    </td></tr>
                </table>
               </asp:Panel>
            </td>
        </tr>
        <tr>
            <td>
                <asp:UpdateProgress ID="updProgress" runat="server" DynamicLayout="true" DisplayAfter="0" AssociatedUpdatePanelID="upTextArea">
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
               
               <asp:Panel ID="pXmlConfig" runat="server" Visible="false">
		        <table border="2" bordercolor="#525252" width="100%" cellpadding="0" cellspacing="0" align="left">
                <thead align="center" >
                    <asp:Label ID="lblXmlConfig" runat="server" style="background-color:#525252;color:gold;" Width="100%"></asp:Label>
                </thead>
                <tr>
                    <td colspan="2" align="left" width="99%">
                            <asp:TextBox ID="configXmlText" runat="server" BackColor="White" Font-Bold="True"
                                ForeColor="#5D7B9D" Width="99%" TextMode="MultiLine" Wrap="true" Rows="25"
                                BorderStyle="Groove"></asp:TextBox>
                    </td>
                </tr>              
		        </table>
                </asp:Panel>
                <!-- Update Panel starts here -->
                <asp:UpdatePanel ID="upTextArea" runat="server" UpdateMode="Conditional" Visible="false">
                <ContentTemplate>   
                    <table border="1" bordercolor="#C0C0C0" bgcolor="#FFFFCC" width="100%" cellpadding="0" cellspacing="0" align="left">
                    <tr>
                        <td>
                            <asp:LinkButton ID="submit" runat="server" CssClass="linkConfig" Text="Save &amp; Apply configuration"
                                OnClientClick="return confirm('Would you like to Save & Apply configuration?');"
                                OnClick="btnSubmit_Click"></asp:LinkButton>&nbsp;
                            <asp:LinkButton ID="save" runat="server" CssClass="linkConfig" Text="Save configuration"
                                OnClientClick="return confirm('Would you like to Save configuration?');"
                                OnClick="btnSave_Click"></asp:LinkButton>&nbsp;
                            <asp:LinkButton ID="template" runat="server" CssClass="linkConfig" Text="Get configuration template"
                                OnClick="btnTemplate_Click"></asp:LinkButton>
                        </td>		                                                    
                    </tr>
                    </table>                        
                </ContentTemplate>
                <Triggers>
                    <asp:PostBackTrigger ControlID="template" />
                </Triggers>
                </asp:UpdatePanel>
                                       
                <!-- Update Panel ends here -->

            </td>
        </tr>
        <tr>
            <td>
            </td>
        </tr>
       <tr>
            <td align="center">
            <asp:Panel ID="adapterPanel" runat="server" Visible="true" GroupingText="Installed Adapters">
                <asp:GridView ID="adapterList" runat="server" Visible="true" Width="100%" ForeColor="#333333"
                    CellPadding="4" CellSpacing="0" AutoGenerateColumns="False" GridLines="Both"
                    EmptyDataText="No record(s) available">
                    <Columns>
                        <asp:BoundField DataField="ProtocolName" HeaderText="Adapter (Protocol)">
                            <ItemStyle Width="20%" HorizontalAlign="Left" Font-Italic="False" Wrap="False" />
                        </asp:BoundField>
                        <asp:BoundField DataField="DefaultSendHandler" HeaderText="Default Send Handler">
                            <ItemStyle Width="20%" HorizontalAlign="Left" Font-Italic="False" Wrap="True" />
                        </asp:BoundField>
                        <asp:BoundField DataField="Capabilities" HeaderText="Adapter Capabilities">
                            <ItemStyle Width="60%" HorizontalAlign="Left" Font-Italic="False" Wrap="True" />
                        </asp:BoundField>
                    </Columns>
                </asp:GridView>  
               </asp:Panel>          
   	        </td>
       </tr>    
    </table>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="rightContentPlaceHolder" Runat="Server">
    <table border="0" bordercolor="#5D7B9D" width="100%" cellpadding="0" cellspacing="2" align="center">
        <tr>
            <td align="center">
		    <asp:Label ID="subCaption" runat="server" SkinID="PageCaption"></asp:Label>
                <asp:SqlDataSource ID="ActivityDataSource2" runat="server"
                    ProviderName="<%$ ConnectionStrings:authStore.ProviderName %>"
                    SelectCommand="SELECT [Message] FROM aspnet_WebEvent_Events WHERE EventType = 'BCC.Core.BCCWebAuditEvent' and EventCode = 100502 ORDER BY EventTime DESC"
                    ConnectionString="<%$ ConnectionStrings:authStore %>">
                </asp:SqlDataSource>
           <asp:Xml ID="Xml1" runat="server"></asp:Xml>

                <asp:GridView ID="UserActivityGrid2" runat="server" SkinID="sideTable" Visible="true" Width="100%"
                    ForeColor="#333333" CellPadding="4" CellSpacing="0" AutoGenerateColumns="False"
                    DataSourceID="ActivityDataSource2" AllowPaging="True" PageSize="10" AllowSorting="True"
                    GridLines="Both" EmptyDataText="No record(s) available">
                    <Columns>
                        <asp:BoundField DataField="Message" HeaderText="Change history" SortExpression="Message">
                            <ItemStyle Width="30%" Font-Italic="False" Wrap="True" />
                        </asp:BoundField>
                    </Columns>
                </asp:GridView>
        </td>
       </tr>
       </table>
</asp:Content>

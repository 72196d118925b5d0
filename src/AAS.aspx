<%@ Page Language="C#" MasterPageFile="~/template.master" AutoEventWireup="true" CodeFile="AAS.aspx.cs" Inherits="AgentSettings" EnableViewState="false" %>
<%@ Register Assembly="BCC.Controls" Namespace="BCC.Controls" TagPrefix="bcc" %>

<asp:Content ID="Content1" ContentPlaceHolderID="leftContentPlaceHolder" runat="server">
    <table border="0" width="100%" cellpadding="0" cellspacing="2" align="center">
        <tr>
            <td align="right"><%= DateTime.UtcNow %></td>
        </tr>
        <tr>
            <td align="center">
                <asp:Label ID="lblCaption" runat="server" SkinID="PageCaption"></asp:Label>
            </td>
        </tr>
        <tr>
            <td>
                <table width="100%">
		        <tr>
		            <td>
		                <asp:Image ID="errorImg" runat="server" ImageUrl="~/Images/error.png" ImageAlign="Baseline" Visible="false" />
		            </td>
		            <td width="95%">
		                <asp:Label ID="lblStatus" runat="server" Visible="false" Width="100%"></asp:Label>
		            </td>
		        </tr>
                </table>
   	        </td>
        </tr>
        
        <!-- Grid View for activity log -->
        <tr>
            <td>
                <asp:SqlDataSource ID="ActivityDataSource" runat="server"
                    ProviderName="<%$ ConnectionStrings:authStore.ProviderName %>"
                    SelectCommand="SELECT 'Recent activity' as Comment, [Message] FROM aspnet_WebEvent_Events WHERE EventTime = (select MAX(EventTime) FROM aspnet_WebEvent_Events WHERE EventType = 'BCC.Core.BCCWebAuditEvent' and EventCode = 100604)"
                    ConnectionString="<%$ ConnectionStrings:authStore %>">
                </asp:SqlDataSource>

 	            <asp:GridView ID="UserActivityGrid" runat="server" Visible="false" Width="100%" ForeColor="#333333"
 	                CellPadding="4" CellSpacing="0" AutoGenerateColumns="false" DataSourceID="ActivityDataSource"
 	                GridLines="None" EmptyDataText="" ShowFooter="false" ShowHeader="false">
 	                <Columns>
 	                    <asp:BoundField DataField="Comment">
 	                        <ItemStyle Width="15%" Font-Italic="false" Wrap="true" />
 	                    </asp:BoundField>
 	                    <asp:BoundField DataField="Message">
 	                        <ItemStyle Width="85%" Font-Italic="false" Wrap="true" />
 	                    </asp:BoundField>
 	                </Columns>
 	            </asp:GridView>
            </td>
        </tr>
       <tr>
            <td align="center" valign="baseline">
            <asp:Panel ID="AgentPanel" runat="server" BorderStyle="Solid" BorderColor="#525252" BorderWidth="1px">
                <table border="0" width="100%" cellpadding="0" cellspacing="2" align="center">
                <tr>
                    <td align="left">
                                    <asp:LinkButton ID="btnSelectAll" runat="server" style="color:maroon;text-decoration:none;" CausesValidation="false" Text="All" OnClick="btnSelectAll_Click"></asp:LinkButton>,&nbsp;
                                    <asp:LinkButton ID="btnDeselectAll" runat="server" style="color:maroon;text-decoration:none;" CausesValidation="false" Text="None" OnClick="btnDeSelectAll_Click"></asp:LinkButton>,&nbsp;
			                        <asp:LinkButton ID="btnStart" runat="server" style="color:green;text-decoration:none;" CausesValidation="false" OnClientClick="return confirm('Are you sure you want to start?');" Text="Start" OnClick="btnStart_Click"></asp:LinkButton>,&nbsp;
                                    <asp:LinkButton ID="btnStop" runat="server" style="text-decoration:none;" CausesValidation="false" OnClientClick="return confirm('Are you sure you want to stop?');" Text="Stop" OnClick="btnStop_Click"></asp:LinkButton>
                    </td>
                </tr>
                <tr>
                    <td>
                        <asp:GridView ID="gridBCCAgent" runat="server" AutoGenerateColumns="false" CellPadding="4"
                            EmptyDataText="Unable to locate BizTalk Control Center(BCC) - Agent Service"
                            ForeColor="White" GridLines="Both" Width="100%" OnRowDataBound="gridBCCAgent_RowDataBound">
                            <Columns>
                                <asp:TemplateField>
                                    <ItemTemplate>
                                                    <asp:CheckBox ID="chkBoxService" runat="server" />
                                                </ItemTemplate>
                                    <ItemStyle HorizontalAlign="Left" Width="2%" Font-Italic="false" />
                                </asp:TemplateField>
                                <asp:BoundField DataField="ServiceName" HeaderText="BCC Agent Windows Service">
                                    <ItemStyle HorizontalAlign="Left" Width="50%" Font-Italic="false" Wrap="true" />
                                </asp:BoundField>
                                <asp:TemplateField HeaderText="">
                                    <ItemTemplate>
                                                    <bcc:AlertIndicator ID="alertStatus" runat="server" Status='<%# Bind("ServiceStatus") %>' />
                                               </ItemTemplate>
                                    <ItemStyle HorizontalAlign="Left" Width="3%" Font-Italic="false" />
                                </asp:TemplateField>
                                <asp:BoundField DataField="ServiceStatus" HeaderText="Service Status">
                                    <ItemStyle HorizontalAlign="Center" Width="30%" Font-Italic="false" Wrap="true" />
                                </asp:BoundField>
                            </Columns>
                        </asp:GridView>
                    </td>
                </tr>
                <tr>
                    <td align="left">
                                    <asp:LinkButton ID="btnSelectAll2" runat="server" style="color:maroon;text-decoration:none;" CausesValidation="false" Text="All" OnClick="btnSelectAll_Click"></asp:LinkButton>,&nbsp;
                                    <asp:LinkButton ID="btnDeselectAll2" runat="server" style="color:maroon;text-decoration:none;" CausesValidation="false" Text="None" OnClick="btnDeSelectAll_Click"></asp:LinkButton>,&nbsp;
			                        <asp:LinkButton ID="btnStart2" runat="server" style="color:green;text-decoration:none;" CausesValidation="false" OnClientClick="return confirm('Are you sure you want to start?');" Text="Start" OnClick="btnStart_Click"></asp:LinkButton>,&nbsp;
                                    <asp:LinkButton ID="btnStop2" runat="server" style="text-decoration:none;" CausesValidation="false" OnClientClick="return confirm('Are you sure you want to stop?');" Text="Stop" OnClick="btnStop_Click"></asp:LinkButton>
                    </td>
                </tr>
                <tr><td>&nbsp;</td></tr>
                <tr>
                    <td>
                        <div>
                            <asp:Label ID="Label5" runat="server" SkinID="PageHeader" Text="BCC Agent - Configuration settings" Width="100%"></asp:Label>
                            <asp:PlaceHolder ID="phEmailConfig" runat="server" Visible="true"></asp:PlaceHolder>
                        </div>
                    </td>
                </tr>
                <tr><td>&nbsp;</td></tr>                
                <tr>
                    <td align="center">
                        <asp:LinkButton ID="lnkSaveEmailProp" runat="server" BackColor="#525252" Font-Bold="true" ForeColor="White"
                            BorderStyle="Outset" BorderWidth="2px" style="text-decoration:none;"
                            OnClientClick="return confirm('Are you sure you want to update?');"
                            Text="&nbsp;Update Agent Settings&nbsp;" OnClick="SaveProperties_Click"></asp:LinkButton>
                    </td>
                </tr>
                <tr><td>&nbsp;</td></tr>                
                </table>            
            </asp:Panel>
            </td>
        </tr>
        <tr>
            <td>&nbsp;</td>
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
        <tr>
            <td>
                    <asp:SqlDataSource ID="ActivityDataSource2" runat="server"
                        ProviderName="<%$ ConnectionStrings:authStore.ProviderName %>"
                        SelectCommand="SELECT [Message] FROM aspnet_WebEvent_Events WHERE EventType = 'BCC.Core.BCCWebAuditEvent' and EventCode = 100604 ORDER BY EventTime DESC"
                        ConnectionString="<%$ ConnectionStrings:authStore %>">
                    </asp:SqlDataSource>

                    <asp:GridView ID="UserActivityGrid2" runat="server" SkinID="sideTable" Visible="true" Width="100%"
                        ForeColor="#333333" CellPadding="4" CellSpacing="0" AutoGenerateColumns="false"
                        DataSourceID="ActivityDataSource2" AllowPaging="true" PageSize="10" AllowSorting="true"
                        GridLines="Both" EmptyDataText="No Record(s) available">
                        <Columns>
                            <asp:BoundField DataField="Message" HeaderText="Recent Activity" SortExpression="Message">
                                <ItemStyle Width="30%" Font-Italic="false" Wrap="true" />
                            </asp:BoundField>
                        </Columns>
                    </asp:GridView>
            </td>       
       </tr>        
       </table>
</asp:Content>

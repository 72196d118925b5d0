<%@ Page Language="C#" MasterPageFile="~/template.master" AutoEventWireup="true" CodeFile="BAWS.aspx.cs" Inherits="Service" Title="" EnableViewState="false" %>
<%@ Register Src="~/Controls/AgentIndicator.ascx" TagName="AgentIndicator" TagPrefix="uc1" %>
<%@ Register Assembly="BCC.Controls" Namespace="BCC.Controls" TagPrefix="bcc" %>

<asp:Content ID="Content1" ContentPlaceHolderID="leftContentPlaceHolder" runat="server">
    <script type="text/javascript">
        // The header checkbox (isHeader true) checks or unchecks every row checkbox whose id holds
        // rowName; a row click (isHeader false) checks the header only when every row is checked.
        function setCheckBoxState(headerId, rowName, column, isHeader) {
            var header = document.getElementById(headerId);
            var inputs = document.getElementsByTagName('input');
            var allChecked = true;
            for (var i = 0; i < inputs.length; i++) {
                if (inputs[i].type != 'checkbox' || inputs[i].id.indexOf(rowName) < 0) continue;
                if (isHeader) inputs[i].checked = header.checked;
                else if (!inputs[i].checked) allChecked = false;
            }
            if (!isHeader && header) header.checked = allChecked;
        }
    </script>
    <table border="0" bordercolor="#5D7B9D" width="99%" cellpadding="0" cellspacing="0" align="left">
        <tr>
            <td colspan="2" align="center">
		    <asp:Label ID="lblCaption" runat="server" SkinID="PageCaption"></asp:Label>
            </td>
        </tr>
        <tr>
            <td colspan="2">
                <table border="0" width="100%" cellpadding="0" cellspacing="0">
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
                SelectCommand="SELECT 'Recent activity' as Comment, [Message] FROM aspnet_WebEvent_Events WHERE EventTime = (select MAX(EventTime) FROM aspnet_WebEvent_Events WHERE EventType = 'BCC.Core.BCCWebAuditEvent' and EventCode = 100201)"
                ConnectionString="<%$ ConnectionStrings:authStore %>">
            </asp:SqlDataSource>

 	        <asp:GridView ID="UserActivityGrid" runat="server" Visible="false" Width="100%" ForeColor="#333333"
                CellPadding="4" CellSpacing="0" AutoGenerateColumns="False" DataSourceID="ActivityDataSource"
                GridLines="None" EmptyDataText="" ShowFooter="false" ShowHeader="false">
                <Columns>
                    <asp:BoundField DataField="Comment">
                        <ItemStyle Width="10%" Font-Italic="False" Wrap="False" />
                    </asp:BoundField>
                    <asp:BoundField DataField="Message">
                        <ItemStyle Width="92%" Font-Italic="False" Wrap="True" />
                    </asp:BoundField>
                </Columns>
            </asp:GridView>
            </td>
        </tr>
        <tr>
            <td colspan="2">
                                <asp:LinkButton ID="btnSelectAll" runat="server" style="color:maroon;text-decoration:none;" Text="All" OnClick="btnSelectAll_Click"></asp:LinkButton>,&nbsp;
                                <asp:LinkButton ID="btnDeselectAll" runat="server" style="color:maroon;text-decoration:none;" Text="None" OnClick="btnDeSelectAll_Click"></asp:LinkButton>,&nbsp;
			                    <asp:LinkButton ID="btnStart" runat="server" style="color:green;text-decoration:none;" OnClientClick="return confirm('Are you sure you want to start?');" Text="Start" OnClick="btnStart_Click"></asp:LinkButton>,&nbsp;
                                <asp:LinkButton ID="btnStop" runat="server" style="text-decoration:none;" OnClientClick="return confirm('Are you sure you want to stop?');" Text="Stop" OnClick="btnStop_Click"></asp:LinkButton>
            </td>
        </tr>
        <tr>
            <td colspan="2">
                                <asp:GridView ID="gridServices" runat="server" AutoGenerateColumns="False" CellPadding="4"
                                    EmptyDataText="Unable to find Windows services. Check the Filter file."
                                    ForeColor="White" GridLines="Both" Width="100%" OnRowDataBound="gridServices_RowDataBound">
                                    <Columns>
                                        <asp:TemplateField>
                                            <HeaderTemplate>
                                                <asp:CheckBox ID="headerCBox" runat="server" />
                                            </HeaderTemplate>
                                            <ItemTemplate>
                                                <asp:CheckBox ID="chkBoxService" runat="server" />
                                            </ItemTemplate>
                                            <ItemStyle HorizontalAlign="Left" Width="2%" Font-Italic="False" />
                                        </asp:TemplateField>
                                        <asp:BoundField DataField="ServiceName" HeaderText="Windows Service">
                                            <ItemStyle HorizontalAlign="Left" Width="75%" Font-Italic="False" Wrap="True" />
                                        </asp:BoundField>
                                        <asp:TemplateField HeaderText="">
                                            <ItemTemplate>
                                                <bcc:AlertIndicator ID="alertStatus" runat="server" Status='<%# Bind("ServiceStatus") %>' />
                                           </ItemTemplate>
                                            <ItemStyle HorizontalAlign="Left" Width="3%" Font-Italic="False" />
                                        </asp:TemplateField>
                                        <asp:BoundField DataField="ServiceStatus" HeaderText="Status">
                                            <ItemStyle HorizontalAlign="Center" Width="15%" Font-Italic="False" Wrap="True" />
                                        </asp:BoundField>
                                    </Columns>
                                </asp:GridView>
            </td>
        </tr>
        <tr>
            <td colspan="2">
                                <asp:LinkButton ID="btnSelectAll2" runat="server" style="color:maroon;text-decoration:none;" Text="All" OnClick="btnSelectAll_Click"></asp:LinkButton>,&nbsp;
                                <asp:LinkButton ID="btnDeselectAll2" runat="server" style="color:maroon;text-decoration:none;" Text="None" OnClick="btnDeSelectAll_Click"></asp:LinkButton>,&nbsp;
			        <asp:LinkButton ID="btnStart2" runat="server" style="color:green;text-decoration:none;" OnClientClick="return confirm('Are you sure you want to start?');" Text="Start" OnClick="btnStart_Click"></asp:LinkButton>,&nbsp;
                                <asp:LinkButton ID="btnStop2" runat="server" style="text-decoration:none;" OnClientClick="return confirm('Are you sure you want to stop?');" Text="Stop" OnClick="btnStop_Click"></asp:LinkButton>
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
        <tr>
            <td>
                    <asp:SqlDataSource ID="ActivityDataSource2" runat="server"
                        ProviderName="<%$ ConnectionStrings:authStore.ProviderName %>"
                        SelectCommand="SELECT [Message] FROM aspnet_WebEvent_Events WHERE EventType = 'BCC.Core.BCCWebAuditEvent' and EventCode = 100201 ORDER BY EventTime DESC"
                        ConnectionString="<%$ ConnectionStrings:authStore %>">
                    </asp:SqlDataSource>

                    <asp:GridView ID="UserActivityGrid2" runat="server" SkinID="sideTable" Visible="true" Width="100%"
                        ForeColor="#333333" CellPadding="4" CellSpacing="0" AutoGenerateColumns="False"
                        DataSourceID="ActivityDataSource2" AllowPaging="True" PageSize="10" AllowSorting="True"
                        GridLines="Both" EmptyDataText="No Record(s) available">
                        <Columns>
                            <asp:BoundField DataField="Message" HeaderText="Recent Activity" SortExpression="Message">
                                <ItemStyle Width="30%" Font-Italic="False" Wrap="True" />
                            </asp:BoundField>
                        </Columns>
                    </asp:GridView>
            </td>       
       </tr>     
       </table>
</asp:Content>

<%@ Page Language="C#" MasterPageFile="~/default.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="Default" EnableViewState="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="leftContentPlaceHolder" runat="Server">
    <table border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td>
                <asp:Login ID="myLogin" runat="server" VisibleWhenLoggedIn="false" Orientation="Horizontal"
                    TextLayout="TextOnTop" BackColor="#E3EAEB" BorderColor="#5D7B9D" BorderPadding="4"
                    BorderStyle="Solid" BorderWidth="1px" Font-Names="Verdana" ForeColor="#333333"
                    CreateUserText="" CreateUserUrl="" PasswordRecoveryUrl="" DisplayRememberMe="False"
                    OnLoggingIn="Login_OnLoggingIn" OnLoginError="Login_OnLoginError">
                    <TitleTextStyle BackColor="#5D7B9D" Font-Bold="True" ForeColor="White" />
                    <LoginButtonStyle BackColor="White" BorderColor="#C5BBAF" BorderStyle="Solid" BorderWidth="1px"
                        Font-Names="Verdana" Font-Size="0.8em" ForeColor="#1C5E55" />
                </asp:Login>
            </td>
        </tr>
        <tr>
            <td align="justify">
                <asp:LinkButton ID="changePwd" runat="server" style="font-size:7pt;color:silver;text-decoration:none;"
                    Text="Change password" OnClick="BtnChangePwd_Click" />
                <br />
                <asp:Label ID="lblInfo" runat="server" style="font-size:8pt;color:#5D7B9D" Visible="false" /><br />
                <asp:Label ID="lblLastActivity" runat="server" style="font-size:8pt;color:#5D7B9D" Visible="false" />
            </td>
        </tr>
        <tr>
            <td>
                <asp:Panel ID="changePwdPanel" runat="server" Visible="false">
                    <table border="0" cellpadding="0" cellspacing="0">
                        <tr>
                            <td align="center" colspan="2" valign="top">
                                <asp:ChangePassword ID="ChPwd" runat="server" ForeColor="#333333" BackColor="#E3EAEB"
                                    BorderColor="#5D7B9D" BorderStyle="Solid" BorderWidth="1px" Font-Names="Verdana"
                                    BorderPadding="4" Width="100%" DisplayUserName="True"
                                    ContinueDestinationPageUrl="~/Login.aspx"
                                    OnCancelButtonClick="CancelButton_Click" OnChangingPassword="ChangePassword_Click">
                                    <ChangePasswordButtonStyle BackColor="White" BorderColor="#C5BBAF" BorderStyle="Solid"
                                        Font-Size="0.8em" BorderWidth="1px" Font-Names="Verdana" ForeColor="#1C5E55" />
                                    <ContinueButtonStyle BackColor="#FFFBFF" BorderColor="#CCCCCC" BorderStyle="Solid"
                                        BorderWidth="1px" Font-Names="Verdana" Font-Size="0.8em" ForeColor="#284775" />
                                    <CancelButtonStyle BackColor="#FFFBFF" BorderColor="#CCCCCC" BorderStyle="Solid"
                                        BorderWidth="1px" Font-Names="Verdana" Font-Size="0.8em" ForeColor="#284775" />
                                    <TitleTextStyle BackColor="#5D7B9D" Font-Bold="True" ForeColor="White" />
                                    <PasswordHintStyle Font-Italic="True" ForeColor="#888888" />
                                    <InstructionTextStyle Font-Italic="True" ForeColor="Black" />
                                </asp:ChangePassword>
                                <asp:Label ID="lblStatus" runat="server" Visible="false" Width="100%" />
                            </td>
                        </tr>
                    </table>
                </asp:Panel>
            </td>
        </tr>
    </table>
</asp:Content>

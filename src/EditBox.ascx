<%@ Control Language="C#" AutoEventWireup="true" CodeFile="EditBox.ascx.cs" Inherits="EditBox" %>
<div>
    <asp:Label ID="lblName" runat="server" Width="40%" />
    <asp:TextBox ID="txtValue" runat="server" Width="55%" />
</div>

<%@ Control Language="C#" AutoEventWireup="true" CodeFile="AgentIndicator.ascx.cs" Inherits="Controls_AgentIndicator" %>
<asp:Image ID="sliderImg" runat="server" />

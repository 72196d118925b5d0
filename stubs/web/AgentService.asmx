<%@ WebService Language="C#" Class="Stubs.Agent.AgentService, BCC.Stubs" %>

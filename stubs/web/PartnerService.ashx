<%@ WebHandler Language="C#" Class="Stubs.Partner.PartnerServiceHandler, BCC.Stubs" %>

<%@ WebService Language="C#" Class="CrmServer.CrmServiceStandIn" %>

<%@ WebService Language="C#" Class="CrmServer.MetadataServiceStandIn" %>

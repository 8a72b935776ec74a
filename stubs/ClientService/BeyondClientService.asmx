<%@ WebService Language="C#" Class="ClientServiceStandIn.BeyondClientService" %>

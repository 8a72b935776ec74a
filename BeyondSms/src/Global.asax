<%@ Application Inherits="BeyondSms.Global" Language="C#" %>

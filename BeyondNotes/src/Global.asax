<%@ Application Inherits="BeyondNotes.Global" Language="C#" %>

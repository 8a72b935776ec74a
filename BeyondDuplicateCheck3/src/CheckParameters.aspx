<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="CheckParameters.aspx.cs" Inherits="BeyondDuplicateCheck3.CheckParameters" %>

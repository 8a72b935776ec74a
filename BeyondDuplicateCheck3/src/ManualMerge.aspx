<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="ManualMerge.aspx.cs" Inherits="BeyondDuplicateCheck3.ManualMerge" %>

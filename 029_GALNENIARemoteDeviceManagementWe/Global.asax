<%@ Application Codebehind="src/Global.asax.cs" Inherits="GALNENIA.RemoteDeviceManagement.WebService.WebApiApplication" Language="C#" %>

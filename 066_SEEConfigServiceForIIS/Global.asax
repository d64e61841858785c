<%@ Application Codebehind="src/Global.asax.cs" Inherits="SEEConfigServiceForIIS.WebApiApplication" Language="C#" %>

<%@ Application Codebehind="src/EMS/Impl/Global.asax.cs" Inherits="EMS.Impl.WebApiApplication" Language="C#" %>

<%@ Application Codebehind="Global.asax.cs" Inherits="EvviLin.WebApiApplication" Language="C#" %>

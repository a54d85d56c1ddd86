<%@ Application Codebehind="Global.asax.cs" Inherits="Term_Project_View.MvcApplication" Language="C#" %>

<%@ Application Language="C#" Inherits="DiagnosticExplorer.Web.Global" %>

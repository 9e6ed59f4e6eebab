<%@ Page Language="C#" AutoEventWireup="true" Inherits="DiagnosticExplorer.Web.DiagnosticExplorer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Diagnostic Explorer</title>
    <style type="text/css">
        html, body, form, #silverlightControlHost { height: 100%; margin: 0; overflow: hidden; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="scriptManager1" runat="server">
            <Services>
                <asp:ServiceReference Path="~/DiagnosticsAjax.svc" />
            </Services>
        </asp:ScriptManager>
        <div id="silverlightControlHost">
            <object data="data:application/x-silverlight-2," type="application/x-silverlight-2" width="100%" height="100%">
                <param name="source" value="ClientBin/DiagnosticExplorer.Silverlight.xap" />
                <param name="minRuntimeVersion" value="5.0.61118.0" />
                <param name="autoUpgrade" value="true" />
                <param name="initParams" value="PollTime=1500,MenuRefresh=5000" />
                Silverlight 5 is needed to show this page.
            </object>
        </div>
    </form>
</body>
</html>

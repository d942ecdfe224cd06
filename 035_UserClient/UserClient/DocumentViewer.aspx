<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserClient.FBSPDocumentViewer" %>
<%@ Register Assembly="Atalasoft.dotImage" Namespace="Atalasoft.Imaging.WebControls" TagPrefix="atala" %>
<%@ Register Assembly="Atalasoft.dotImage" Namespace="Atalasoft.Imaging.WebControls.Annotations" TagPrefix="atalaanno" %>
<html>
<head id="Head1" runat="server">
    <title>Document Viewer</title>
</head>
<body>
    <form id="FormWebImageViewer" runat="server">
        <atala:WebThumbnailViewer ID="WebThumbnailViewer1" runat="server" />
        <atalaanno:WebAnnotationViewer ID="WebImageViewer1" runat="server" />
    </form>
</body>
</html>

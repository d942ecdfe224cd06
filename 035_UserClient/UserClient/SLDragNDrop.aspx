<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserClient.SLDragNDrop" %>
<html>
<head id="Head1" runat="server">
    <title>Drag and Drop</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>

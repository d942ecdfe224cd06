<%@ Page Language="C#" AutoEventWireup="true" Inherits="SelbeLix._ScanDefault" %>
<html>
<head>
    <title>FortisBlue Scan</title>
</head>
<body>
    <form id="atalaForm" runat="server">
    </form>
</body>
</html>

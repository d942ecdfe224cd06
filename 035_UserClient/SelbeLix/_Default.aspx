<%@ Page Language="C#" AutoEventWireup="true" Inherits="SelbeLix._Default" %>
<html>
<head>
    <title>FortisBlue</title>
</head>
<body>
    <form id="atalaForm" runat="server">
    </form>
</body>
</html>

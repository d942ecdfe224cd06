<%@ Page Language="C#" AutoEventWireup="true" Inherits="SelbeLix.ExitPage" %>
<html>
<head>
    <title>FortisBlue</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>

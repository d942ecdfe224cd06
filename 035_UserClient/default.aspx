<%@ Page Language="C#" AutoEventWireup="true" Inherits="_AdminDefault" %>
<html>
<head>
    <title>FortisBlue Administration</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>

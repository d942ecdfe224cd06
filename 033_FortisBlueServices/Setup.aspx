<%@ Page Language="C#" AutoEventWireup="true" Inherits="Setup" %>
<html>
<head>
    <title>FortisBlue Setup</title>
</head>
<body>
</body>
</html>

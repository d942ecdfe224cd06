<%@ Page Language="C#" %>
<html>
<head>
    <title>FortisBlue</title>
</head>
<body>
    <p>No anonymous access: sign in to use FortisBlue.</p>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Downloads.aspx.cs" Inherits="Downloads" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Downloads</title></head>
<body>
<form id="form1" runat="server">
    <h1>Downloads</h1>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ContactUs.aspx.cs" Inherits="ContactUs" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Contact us</title></head>
<body>
<form id="form1" runat="server">
    <h1>Contact us</h1>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Gallery.aspx.cs" Inherits="Gallery" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Gallery</title></head>
<body>
<form id="form1" runat="server">
    <h1>Gallery</h1>
</form>
</body>
</html>

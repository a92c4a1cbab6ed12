<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ShowRecentEach.aspx.cs" Inherits="ShowRecentEach" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Latest reply of each topic</title></head>
<body>
<form id="form1" runat="server">
    <h1>Latest reply of each topic</h1>
    <asp:GridView ID="GridView1" runat="server" />
    <p><a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

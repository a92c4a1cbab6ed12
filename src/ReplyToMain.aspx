<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ReplyToMain.aspx.cs" Inherits="ReplyToMain" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Reply to a main topic</title></head>
<body>
<form id="form1" runat="server">
    <h1>Reply to a main topic</h1>
    <p><asp:Label ID="LabelReply" runat="server" /></p>
    <p><asp:TextBox ID="txtb1" runat="server" TextMode="MultiLine" Rows="6" Columns="80" /></p>
    <p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="Post reply" OnClick="ImageButton1_Click" /></p>
    <p><a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

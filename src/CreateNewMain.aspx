<%@ Page Language="C#" AutoEventWireup="true" CodeFile="CreateNewMain.aspx.cs" Inherits="CreateNewMain" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>New main topic</title></head>
<body>
<form id="form1" runat="server">
    <h1>New main topic</h1>
    <p>Topic: <asp:TextBox ID="TopicTextBox" runat="server" /></p>
    <p>Description: <asp:TextBox ID="DesTextBox" runat="server" /></p>
    <p>Content:<br /><asp:TextBox ID="ContentTextBox" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="Create" OnClick="Button1_Click" /></p>
    <p><a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

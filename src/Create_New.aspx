<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Create_New.aspx.cs" Inherits="Create_New" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>New random topic</title></head>
<body>
<form id="form1" runat="server">
    <h1>New random topic</h1>
    <p>Topic: <asp:TextBox ID="TopicTextBox" runat="server" /></p>
    <p>Description: <asp:TextBox ID="desctxt" runat="server" /></p>
    <p>Content:<br /><asp:TextBox ID="ContentTextBox" runat="server" TextMode="MultiLine" Rows="8" Columns="80" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="Create" OnClick="Button1_Click" /></p>
    <p><a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

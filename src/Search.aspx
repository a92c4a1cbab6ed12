<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Search.aspx.cs" Inherits="Search" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Search</title></head>
<body>
<form id="form1" runat="server">
    <h1>Search</h1>
    <p>Member by first name: <asp:TextBox ID="TextBox1" runat="server" />
        <asp:ImageButton ID="UserSearchButton" runat="server" AlternateText="Search members" OnClick="UserSearchButton_Click" /></p>
    <p>Random topic by name: <asp:TextBox ID="TextBox2" runat="server" />
        <asp:ImageButton ID="TopicSearchButton" runat="server" AlternateText="Search topics" OnClick="TopicSearchButton_Click" /></p>
    <asp:GridView ID="GridView1" runat="server" />
    <p><a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

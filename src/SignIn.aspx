<%@ Page Language="C#" AutoEventWireup="true" CodeFile="SignIn.aspx.cs" Inherits="SignIn" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign in</title></head>
<body>
<form id="form1" runat="server">
    <h1>Sign in</h1>
    <p>Email: <asp:TextBox ID="UserIdTextBox" runat="server" /></p>
    <p>Password: <asp:TextBox ID="PassTextBox" runat="server" TextMode="Password" /></p>
    <p><asp:Button ID="SignInButton" runat="server" Text="Sign in" OnClick="SignInButton_Click" /></p>
    <p><a href="SignUp.aspx">Sign up</a> | <a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

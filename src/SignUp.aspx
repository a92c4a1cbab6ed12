<%@ Page Language="C#" AutoEventWireup="true" CodeFile="SignUp.aspx.cs" Inherits="SignUp" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign up</title></head>
<body>
<form id="form1" runat="server">
    <h1>Sign up</h1>
    <p>First name: <asp:TextBox ID="FirstNameTextBox" runat="server" /></p>
    <p>Last name: <asp:TextBox ID="LastNameTextBox" runat="server" /></p>
    <p>Gender:
        <asp:RadioButton ID="MaleRadioButton" runat="server" GroupName="Gender" Text="Male" OnCheckedChanged="MaleRadioButton_CheckedChanged" />
        <asp:RadioButton ID="FemaleRadioButton2" runat="server" GroupName="Gender" Text="Female" OnCheckedChanged="FemaleRadioButton2_CheckedChanged" />
    </p>
    <p>Address: <asp:TextBox ID="AddressTextBox" runat="server" /></p>
    <p>Phone: <asp:TextBox ID="PhoneTextBox" runat="server" /></p>
    <p>Birth date: <asp:TextBox ID="DOBTextBox" runat="server" />
        <asp:ImageButton ID="ImageButton8" runat="server" AlternateText="Pick a date" OnClick="ImageButton8_Click" />
        <asp:Calendar ID="Calendar1" runat="server" OnSelectionChanged="Calendar1_SelectionChanged" />
    </p>
    <p>Email: <asp:TextBox ID="EmailTextBox" runat="server" /></p>
    <p>Password: <asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" /></p>
    <p>Confirm password: <asp:TextBox ID="TextBox1" runat="server" TextMode="Password" /></p>
    <p><asp:Button ID="SubmitButton" runat="server" Text="Sign up" OnClick="SubmitButton_Click" /></p>
    <p><a href="SignIn.aspx">Sign in</a> | <a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

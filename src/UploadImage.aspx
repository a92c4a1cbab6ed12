<%@ Page Language="C#" AutoEventWireup="true" CodeFile="UploadImage.aspx.cs" Inherits="UploadImage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Change picture</title></head>
<body>
<form id="form1" runat="server">
    <h1>Change picture</h1>
    <p><asp:FileUpload ID="ProfilePicUpload" runat="server" />
        <asp:Button ID="Button1" runat="server" Text="Upload" OnClick="Button1_Click" /></p>
    <p><asp:Label ID="StatusLabel" runat="server" /></p>
    <p><a href="UserProfile.aspx">Profile</a></p>
    <p><a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

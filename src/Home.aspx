<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Home.aspx.cs" Inherits="Home" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>ForumProj</title></head>
<body>
<form id="form1" runat="server">
    <h1>ForumProj</h1>
    <p><asp:Label ID="lbl1" runat="server" /></p>
    <p>
        <a href="SignIn.aspx">Sign in</a> | <a href="SignUp.aspx">Sign up</a> |
        <a href="UserProfile.aspx">Profile</a> | <a href="UploadImage.aspx">Change picture</a>
    </p>
    <p>
        <a href="Random_Stuff.aspx">Random topics</a> | <a href="Create_New.aspx">New random topic</a> |
        <a href="MainStuff.aspx">Main topics</a> | <a href="CreateNewMain.aspx">New main topic</a> |
        <a href="ShowRecentEach.aspx">Latest replies</a>
    </p>
    <p>
        <a href="Members.aspx">Members</a> | <a href="Search.aspx">Search</a> |
        <a href="ContactUs.aspx">Contact us</a> | <a href="Downloads.aspx">Downloads</a> |
        <a href="Gallery.aspx">Gallery</a> | <a href="TopicTitle.aspx">Topic titles</a>
    </p>
    <p>Newest member: <asp:Label ID="Label4" runat="server" /></p>
    <p>Last answered random topic: <asp:LinkButton ID="LinkButton5" runat="server" OnClick="LinkButton5_Click" /></p>
    <p>Last answered main topic: <asp:LinkButton ID="LinkButton4" runat="server" OnClick="LinkButton4_Click" /></p>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeFile="UserProfile.aspx.cs" Inherits="UserProfile" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Profile</title></head>
<body>
<form id="form1" runat="server">
    <h1>Profile</h1>
    <asp:GridView ID="ProfilePicGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false">
        <Columns>
            <asp:ImageField DataImageUrlField="ImgPath" ControlStyle-Width="96" />
        </Columns>
    </asp:GridView>
    <p><asp:LinkButton ID="LinkButton4" runat="server" Text="Change picture" OnClick="LinkButton4_Click" /></p>
    <p><asp:Label ID="NoOfPostsLabel" runat="server" Text="Posts: " /></p>
    <p><asp:Label ID="Label1" runat="server" Text="Email: " /></p>
    <p><asp:Label ID="Label2" runat="server" Text="Date joined: " /></p>
    <p><asp:Label ID="Label3" runat="server" Text="Name: " /></p>
    <p><asp:Label ID="Label4" runat="server" Text="Gender: " /></p>
    <p><asp:Label ID="Label5" runat="server" Text="Birth date: " /></p>
    <p><asp:Label ID="Label6" runat="server" Text="Phone: " /></p>
    <p>Status: <asp:Label ID="Label7" runat="server" />
        <asp:LinkButton ID="EditStatus" runat="server" Text="Edit status" OnClick="EditStatus_Click" /></p>
    <p><asp:TextBox ID="NewStatusTextBox" runat="server" Visible="false" />
        <asp:ImageButton ID="EditDoneButton" runat="server" AlternateText="Save status" Visible="false" OnClick="EditDoneButton_Click" /></p>
    <p>Reputation: <asp:Label ID="Label8" runat="server" /></p>
    <p><a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

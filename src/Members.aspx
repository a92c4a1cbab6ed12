<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Members.aspx.cs" Inherits="Members" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Members</title></head>
<body>
<form id="form1" runat="server">
    <h1>Members</h1>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:ImageField DataImageUrlField="ImgPath" HeaderText="Picture" ControlStyle-Width="48" />
            <asp:BoundField DataField="User_Name" HeaderText="Name" />
        </Columns>
    </asp:GridView>
    <p><a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MainShowTopicContent.aspx.cs" Inherits="MainShowTopicContent" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Main topic</title></head>
<body>
<form id="form1" runat="server">
    <h1>Main topic</h1>
    <h2>Topic: <asp:Label ID="TopicNameLabel" runat="server" /></h2>
    <p><asp:TextBox ID="Tbox2" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="8" Columns="80" /></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
        OnPageIndexChanging="GridView1_PageIndexChanging" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnPageIndexChanged="GridView1_PageIndexChanged">
        <Columns>
            <asp:ImageField DataImageUrlField="ImgPath" HeaderText="Picture" ControlStyle-Width="48" />
            <asp:BoundField DataField="Name" HeaderText="Name" />
            <asp:BoundField DataField="Comment" HeaderText="Reply" />
        </Columns>
    </asp:GridView>
    <p><asp:ImageButton ID="ImageButton8" runat="server" AlternateText="Reply" OnClick="ImageButton8_Click" /></p>
    <p><a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

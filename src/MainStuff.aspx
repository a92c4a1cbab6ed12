<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MainStuff.aspx.cs" Inherits="MainStuff" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Main topics</title></head>
<body>
<form id="form1" runat="server">
    <h1>Main topics</h1>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
        OnPageIndexChanging="GridView1_OnPageIndexChanging" OnRowCommand="GridView1_OnRowCommand">
        <Columns>
            <asp:BoundField DataField="TopicName" HeaderText="Topic" />
            <asp:BoundField DataField="UserName" HeaderText="Author" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="ShowButton" runat="server" Text="Show" CommandName="Show" CommandArgument='<%# Eval("TopicId") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <p><asp:ImageButton ID="ImageButton8" runat="server" AlternateText="Create a new topic" OnClick="ImageButton8_Click" /></p>
    <p><a href="Home.aspx">Home</a></p>
</form>
</body>
</html>

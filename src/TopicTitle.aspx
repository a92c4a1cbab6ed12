<%@ Page Language="C#" AutoEventWireup="true" CodeFile="TopicTitle.aspx.cs" Inherits="TopicTitle" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Topic titles</title></head>
<body>
<form id="form1" runat="server">
    <h1>Topic titles</h1>
</form>
</body>
</html>

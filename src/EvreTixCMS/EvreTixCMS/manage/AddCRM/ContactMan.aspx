<%@ Page Language="C#" Inherits="manage_AddCRM_ContactMan" %>
<html>
<head><title>联系人</title></head>
<body>
    <form id="form1" runat="server">
        <h3>联系人</h3>
        <a href="CustomerList.aspx?usertype=1">个人客户列表</a>
    </form>
</body>
</html>

<%@ Page Language="C#" Inherits="manage_AddCRM_Customer" %>
<html>
<head id="Head1" runat="server"><title>客户管理</title></head>
<body>
    <form id="formGuide" runat="server">
        <h3>客户管理</h3>
        <ul>
            <li><a href="CustomerList.aspx">客户列表</a></li>
            <li><a href="CustomerList.aspx?usertype=1">个人客户</a></li>
            <li><a href="CustomerList.aspx?usertype=2">企业客户</a></li>
            <li><a href="CustomerManage.aspx?FieldName=Client_All">添加客户</a></li>
            <li><a href="ContactMan.aspx">联系人</a></li>
        </ul>
    </form>
</body>
</html>

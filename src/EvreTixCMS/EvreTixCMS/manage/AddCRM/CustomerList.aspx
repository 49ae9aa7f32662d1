<%@ Page Language="C#" Inherits="manage_AddCRM_CustomerList" %>
<html>
<head id="Head1" runat="server"><title>客户列表</title></head>
<body>
    <form id="form1" runat="server">
        <h3><asp:Literal ID="liTitle" runat="server" /> - 客户列表</h3>
        <a href="CustomerList.aspx">全部客户</a> | <a href="CustomerList.aspx?usertype=1">个人客户</a> | <a href="CustomerList.aspx?usertype=2">企业客户</a> | <a href="CustomerManage.aspx?FieldName=Client_All">添加客户</a>
        <table border="1">
            <tr><th>编号</th><th>客户名称</th><th>类型</th><th>添加人</th><th>添加日期</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("Code") %></td>
                        <td><%# HttpUtility.HtmlEncode(Eval("P_name")) %></td>
                        <td><%# Eval("Client_Type").ToString() == "1" ? "企业" : "个人" %></td>
                        <td><%# Eval("Add_Name") %></td>
                        <td><%# Eval("Add_Date", "{0:yyyy-MM-dd}") %></td>
                        <td><a href="CustomerManage.aspx?menu=edit&id=<%# Eval("Flow") %>&FieldName=Client_All">修改</a>
                            <a href="?menu=delete&id=<%# Eval("Flow") %>" onclick="return confirm('确定删除？')">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        共 <asp:Label ID="Allnum" runat="server" /> 个客户
        <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
        <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
        第 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" /> 页
        每页 <asp:TextBox ID="txtPage" runat="server" Width="30" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" /> 条
        <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtPage" Type="Integer" MinimumValue="1" MaximumValue="1000" ErrorMessage="请输入1到1000的数字" />
        转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /> 页
    </form>
</body>
</html>

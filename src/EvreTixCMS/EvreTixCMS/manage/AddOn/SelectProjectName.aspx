<%@ Page Language="C#" Inherits="manage_AddOn_SelectProjectName" %>
<html>
<head>
    <title>选择客户</title>
    <script type="text/javascript">
        function setvalue(id, value) { window.opener.document.getElementById(id).value = value; }
        function onstr() { window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <table border="1">
            <tr><th>编号</th><th>客户名称</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr><td><%# Eval("Code") %></td><td><a href="?menu=select&id=<%# Eval("Flow") %>"><%# HttpUtility.HtmlEncode(Eval("P_name")) %></a></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        共 <asp:Label ID="Allnum" runat="server" /> 个客户，每页 <asp:Label ID="pagess" runat="server" /> 个
        <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
        <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
        第 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" /> 页
        转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" /> 页
    </form>
</body>
</html>

<%@ Page Language="C#" %>
<%-- Stands in for the EvreTix CMS admin sign-in: forms authentication against the credentials in web.config. --%>
<script runat="server">
    protected void BtnLogin_Click(object sender, EventArgs e)
    {
        if (FormsAuthentication.Authenticate(TxtUserName.Text, TxtPassword.Text))
        {
            FormsAuthentication.SetAuthCookie(TxtUserName.Text, false);
            Response.Redirect(Request.QueryString["ReturnUrl"] ?? FormsAuthentication.DefaultUrl);
        }
        else
        {
            LblMessage.Text = "用户名或密码错误";
        }
    }
</script>
<html>
<head><title>管理员登录</title></head>
<body>
    <form id="form1" runat="server">
        用户名：<asp:TextBox ID="TxtUserName" runat="server" /><br />
        密　码：<asp:TextBox ID="TxtPassword" runat="server" TextMode="Password" /><br />
        <asp:Button ID="BtnLogin" runat="server" Text="登录" OnClick="BtnLogin_Click" />
        <asp:Label ID="LblMessage" runat="server" ForeColor="Red" />
    </form>
</body>
</html>

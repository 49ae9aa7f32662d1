/*
 * Tests access to the CRM pages. An anonymous visitor is redirected to the login page with a
 * return URL, and a wrong password is refused and gives no access. The administrator sees the
 * expected links on the guide and contact pages.
 */
using Xunit;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class SignInTests
    {
        readonly Site site;

        public SignInTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void VisitorIsSentToSignIn()
        {
            var response = site.Client().GetAsync(Site.Root + "AddCRM/Customer.aspx").Result;
            // HttpClient follows the redirect, so the final request URI shows where the visitor
            // was sent.
            Assert.Contains("/manage/Login.aspx?ReturnUrl=", response.RequestMessage.RequestUri.ToString());
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            var client = site.Client();
            // A refused login shows an error message, and the same client is still redirected to
            // Login.aspx afterwards.
            string page = Site.Post(client, Site.Root + "Login.aspx", ("TxtUserName", "admin"), ("TxtPassword", "admin"), ("BtnLogin", "登录"));
            Assert.Contains("用户名或密码错误", page);
            Assert.Contains("Login.aspx", client.GetAsync(Site.Root + "AddCRM/ContactMan.aspx").Result.RequestMessage.RequestUri.ToString());
        }

        [Fact]
        public void AdminGetsGuideAndContacts()
        {
            var client = site.SignedIn();
            Assert.Contains("CustomerManage.aspx?FieldName=Client_All", client.GetStringAsync(Site.Root + "AddCRM/Customer.aspx").Result);
            Assert.Contains("CustomerList.aspx?usertype=1", client.GetStringAsync(Site.Root + "AddCRM/ContactMan.aspx").Result);
        }
    }
}

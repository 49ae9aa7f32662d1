/*
 * Before the contact page renders, Page_Load runs the access-rule check and then the admin login
 * check; a B_ClientRequire instance is created along with the page.
 */
using System;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;

public class manage_AddCRM_ContactMan : System.Web.UI.Page
{
    protected HtmlForm form1;

    B_ClientRequire bll = new B_ClientRequire();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        function.AccessRulo();
        B_Admin admin = new B_Admin();
        admin.CheckIsLogin();
    }
}

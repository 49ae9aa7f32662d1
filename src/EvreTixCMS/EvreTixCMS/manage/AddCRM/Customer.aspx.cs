/*
 * Before the customer page renders, Page_Load runs the access-rule check and then creates a
 * B_Admin to run its login check.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;

public class manage_AddCRM_Customer :System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm formGuide;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        function.AccessRulo();
        B_Admin admin = new B_Admin();
        admin.CheckIsLogin();
    }
}

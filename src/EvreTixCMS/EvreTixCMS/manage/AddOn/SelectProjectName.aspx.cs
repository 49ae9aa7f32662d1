/*
 * Shows client records twelve to a page so one can be picked. When the request carries menu=select
 * with an id, it injects script that passes that client's P_name to setvalue for ClientSelect and
 * then calls onstr. Page_Load fetches every row sorted by Flow descending on every request,
 * postbacks included. Page_list then binds the requested page and writes the pager links and
 * labels.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public class manage_AddOn_SelectProjectName : System.Web.UI.Page
{
    protected Repeater Repeater1;
    protected Label Allnum;
    protected Label Toppage;
    protected Label Nextpage;
    protected Label Downpage;
    protected Label Endpage;
    protected Label Nowpage;
    protected Label PageSize;
    protected Label pagess;
    protected DropDownList DropDownList1;
    protected HtmlForm form1;

    B_Client_Basic bll = new B_Client_Basic();
    B_Client_Enterprise ell = new B_Client_Enterprise();
    B_Client_Penson pll = new B_Client_Penson();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "select")
        {
            int v_id = DataConverter.CLng(Request.QueryString["id"]);
            M_Client_Basic client = bll.GetSelect(v_id);
            // JavaScriptStringEncode escapes quotes and control characters so the name can sit
            // inside the single-quoted script literal.
            string script = "setvalue('ClientSelect','" + System.Web.HttpUtility.JavaScriptStringEncode(client.P_name) + "');";
            // The block is registered under the key "script", so it is emitted at most once per
            // page.
            this.Page.RegisterClientScriptBlock("script", "<script>" + script + ";onstr();</script>");
        }
        // Binding is not limited to the first request, so the list is rebuilt after the select
        // branch and on every postback.
        DataTable dataTable = bll.Select_All();
        dataTable.DefaultView.Sort = "Flow desc";
        Page_list(dataTable);
    }

    public void Page_list(DataTable clientTable)
    {
        int CurrentPage;
        int usertype = DataConverter.CLng(Request.QueryString["usertype"]);
        if (Request.Form["DropDownList1"] != null)
        {
            CurrentPage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            CurrentPage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        if (CurrentPage <= 0)
        {
            CurrentPage = 1;
        }
        int previousPage = CurrentPage - 1;
        int nextPage = CurrentPage + 1;
        int lastPage = 0;
        int PageCount = 0;
        string clientCount = "0";
        int pagesize = 0;
        if (clientTable != null)
        {
            PagedDataSource ps = new PagedDataSource();
            ps.DataSource = clientTable.DefaultView;
            ps.AllowPaging = true;
            // The page size is fixed at 12, and there is no size box, so the links carry only
            // Currentpage and usertype. Example: 30 rows give PageCount 3.
            ps.PageSize = 12;
            ps.CurrentPageIndex = CurrentPage - 1;
            this.Repeater1.DataSource = ps;
            this.Repeater1.DataBind();
            clientCount = clientTable.DefaultView.Count.ToString();
            PageCount = ps.PageCount;
            pagesize = ps.PageSize;
            lastPage = PageCount;
        }
        // On the last page or beyond it, nextPage is clamped to PageCount and Downpage is
        // disabled.
        if (PageCount <= CurrentPage)
        {
            nextPage = PageCount;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        if (previousPage <= 0)
        {
            previousPage = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }
        this.Allnum.Text = clientCount;
        // Nextpage holds the previous-page link and Downpage the next-page link. Currentpage=0 in
        // the first-page link is raised to 1 when read back.
        Toppage.Text = "<a href=?Currentpage=0&usertype=" + usertype + ">首页</a>";
        Nextpage.Text = "<a href=?Currentpage=" + previousPage.ToString() + "&usertype=" + usertype + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + nextPage.ToString() + "&usertype=" + usertype + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + lastPage.ToString() + "&usertype=" + usertype + ">尾页</a>";
        this.Nowpage.Text = CurrentPage.ToString();
        this.PageSize.Text = PageCount.ToString();
        // pagess shows the rows per page (12), while the PageSize label shows the page count.
        this.pagess.Text = pagesize.ToString();
        // Items are added only on the first request, so a postback does not append a second set of
        // page numbers.
        if (this.Page.IsPostBack == false)
        {
            for (int i = 1; i <= PageCount; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
        }
    }
}

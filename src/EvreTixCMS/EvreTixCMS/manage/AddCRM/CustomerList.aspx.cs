/*
 * Lists client records for an admin page, filtered by the usertype query value and shown one page
 * at a time in a repeater with first, previous, next and last links and a page-number drop-down.
 * Page_Load first handles an optional delete request and sets the heading from the OAconfig
 * setting. On the first request it picks the table and hands it to Page_list. On postbacks the
 * text-box and drop-down handlers rebuild the same table and call Page_list instead, which reads
 * the page number and size from the posted form or the query string.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public class manage_AddCRM_CustomerList : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected Literal liTitle;
    protected Repeater Repeater1;
    protected Label Allnum;
    protected Label Toppage;
    protected Label Nextpage;
    protected Label Downpage;
    protected Label Endpage;
    protected Label Nowpage;
    protected Label PageSize;
    protected TextBox txtPage;
    protected DropDownList DropDownList1;
    protected RangeValidator RangeValidator1;
    protected HtmlForm form1;

    /// <summary>
    /// Shared by Page_Load and both change handlers; each of them fetches a new table through it.
    /// </summary>
    B_Client_Basic bll = new B_Client_Basic();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The delete runs before the list is built, so the removed row is already absent from the
        // table listed on the same request.
        if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "delete")
        {
            new B_Admin().CheckIsLogin();
            int del_id = DataConverter.CLng(Request.QueryString["id"]);
            bll.GetDelete(del_id);
        }
        // The heading is recomputed from the config file on every request, postbacks included.
        this.liTitle.Text = UC_BI();
        // On postbacks, binding is left to txtPage_TextChanged or
        // DropDownList1_SelectedIndexChanged.
        if (!IsPostBack)
        {
            // usertype 2 lists rows with Client_Type '1' and usertype 1 lists Client_Type '0'; any
            // other value lists all rows, and only that case is sorted by Flow descending.
            int usertype = DataConverter.CLng(Request.QueryString["usertype"]);
            DataTable clientTable = null;
            if (usertype == 2)  //政府办 
            {
                clientTable = bll.Select_Where("Client_Type='1'", "*", "");
            }
            else if (usertype == 1)  //个人办 
            {
                clientTable = bll.Select_Where("Client_Type='0'", "*", "");
            }
            else
            {
                clientTable = bll.Select_All();
                clientTable.DefaultView.Sort = "Flow desc";
            }
            if (clientTable != null)
            {
                Page_list(clientTable);
            }
        }
    }

    /// <summary>
    /// The page number comes from the posted DropDownList1 value when present, else from the
    /// CurrentPage query key. Query keys match case-insensitively, so the Currentpage links below
    /// feed it. Any value at or below 0 becomes 1.
    /// </summary>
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
        // Created outside the null check so its PageSize, 10 by default, can still be printed into
        // the links.
        PagedDataSource ps = new PagedDataSource();
        if (clientTable != null)
        {
            ps.DataSource = clientTable.DefaultView;
            ps.AllowPaging = true;
            // Page size comes from the link's txtPage value first, then a posted txtPage box
            // overrides it, so a typed size wins on postback.
            if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
            {
                ps.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
            }
            if (Request.Form["txtPage"] != null && Request.Form["txtPage"] != "")
            {
                ps.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
            }
            // PagedDataSource page indexes are zero-based, hence the minus one.
            ps.CurrentPageIndex = CurrentPage - 1;
            this.Repeater1.DataSource = ps;
            this.Repeater1.DataBind();
            clientCount = clientTable.DefaultView.Count.ToString();
            PageCount = ps.PageCount;
            lastPage = PageCount;
        }
        // Example: 25 rows at size 10 give PageCount 3. On page 3 the next link is clamped to 3
        // and Downpage is disabled. On page 1 previousPage is 0 and Nextpage is disabled.
        if (PageCount <= CurrentPage)
        {
            nextPage = PageCount;
            this.Downpage.Enabled = false;
        }
        else
        {
            this.Downpage.Enabled = true;
        }
        if (previousPage <= 0)
        {
            previousPage = 0;
            this.Nextpage.Enabled = false;
        }
        else
        {
            this.Nextpage.Enabled = true;
        }
        this.Allnum.Text = clientCount;
        // Nextpage carries the previous-page link and Downpage the next-page link. Each link
        // repeats txtPage and usertype so the size and filter survive plain link navigation.
        // Currentpage=0 is raised to 1 when read back.
        this.Toppage.Text = "<a href=?Currentpage=0&txtPage=" + ps.PageSize.ToString() + "&usertype=" + usertype + ">首页</a>";
        this.Nextpage.Text = "<a href=?Currentpage=" + previousPage.ToString() + "&txtPage=" + ps.PageSize.ToString() + "&usertype=" + usertype + ">上一页</a>";
        this.Downpage.Text = "<a href=?Currentpage=" + nextPage.ToString() + "&txtPage=" + ps.PageSize.ToString() + "&usertype=" + usertype + ">下一页</a>";
        this.Endpage.Text = "<a href=?Currentpage=" + lastPage.ToString() + "&txtPage=" + ps.PageSize.ToString() + "&usertype=" + usertype + ">尾页</a>";
        this.Nowpage.Text = CurrentPage.ToString();
        this.PageSize.Text = PageCount.ToString();
        this.txtPage.Text = ps.PageSize.ToString();
        // Cleared first because this method also runs on postbacks, where the list still holds the
        // earlier items.
        this.DropDownList1.Items.Clear();
        for (int i = 1; i <= PageCount; i++)
        {
            this.DropDownList1.Items.Add(i.ToString());
        }
        // Reselects the current page so the drop-down matches the page just bound.
        this.DropDownList1.SelectedValue = Nowpage.Text;
    }

    #region UC_BI

    /// <summary>
    /// Reads the appSettings add element whose key is OAconfig and maps a value of 0 to 4 to an
    /// office-mode heading; any other number gives the BI heading. If no element matches, OA stays
    /// 0 and the first heading is returned. With several matches, the last one wins.
    /// </summary>
    public string UC_BI()
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(Server.MapPath("../../Config/AppSettings.config"));
        XmlNodeList xnList = doc.SelectNodes("appSettings/add");
        int OA = 0;
        foreach (XmlNode xn in xnList)
        {
            if (xn.Attributes["key"].Value == "OAconfig")
            {
                OA = DataConverter.CLng(xn.Attributes["value"].Value);
            }
        }
        if (OA == 0) { return "企业办公"; }
        else if (OA == 1) { return "个人办公"; }
        else if (OA == 2) { return "政府办公"; }
        else if (OA == 3) { return "教育办公"; }
        else if (OA == 4) { return "门户办公"; }
        else
        {
            return "BI应用";
        }
    }

    #endregion

    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        // Stores a page marker in view state; Page_list itself takes the page from the posted
        // drop-down or the query string, not from this entry.
        this.ViewState["page"] = "1";
        // Repeats the usertype filter from Page_Load, because Page_Load skips binding on postback.
        int usertype = DataConverter.CLng(Request.QueryString["usertype"]);
        DataTable clientTable = null;
        if (usertype == 2)  //政府办 
        {
            clientTable = bll.Select_Where("Client_Type='1'", "*", "");
        }
        else if (usertype == 1)  //个人办 
        {

            clientTable = bll.Select_Where("Client_Type='0'", "*", "");
        }
        else
        {
            clientTable = bll.Select_All();
            clientTable.DefaultView.Sort = "Flow desc";
        }
        if (clientTable != null)
        {
            Page_list(clientTable);
        }
    }

    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Page_list picks up the newly selected page from the posted DropDownList1 value.
        int usertype = DataConverter.CLng(Request.QueryString["usertype"]);
        DataTable clientTable = null;
        if (usertype == 2)  //政府办 
        {
            clientTable = bll.Select_Where("Client_Type='1'", "*", "");
        }
        else if (usertype == 1)  //个人办 
        {

            clientTable = bll.Select_Where("Client_Type='0'", "*", "");
        }
        else
        {
            clientTable = bll.Select_All();
            clientTable.DefaultView.Sort = "Flow desc";
        }
        if (clientTable != null)
        {
            Page_list(clientTable);
        }
    }
}

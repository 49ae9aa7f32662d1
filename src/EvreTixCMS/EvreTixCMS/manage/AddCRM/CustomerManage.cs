/*
 * Backs an admin page that adds or edits a CRM client, which is stored as a shared basic record
 * plus one extension record (enterprise or person) linked to it by the client Code. On first load
 * it fills every dropdown from the enabled entries of a dictionary XML, read through GetTableList
 * and MakeTable from the myDoc the constructor loaded. It then preselects each list's default
 * entry, and in edit mode overwrites the form with the stored records. Saving reads the form back,
 * inserts or updates the extension record chosen by the client-type radio button, then inserts or
 * updates the basic record and redirects to the client list. Most dropdown choices are stored as
 * display text, so reloading matches them by text.
 */
using System;
using System.Data;
using System.Xml;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;

public partial class manage_AddCRM_CustomerManage : System.Web.UI.Page
{
    B_ClientRequire bll = new B_ClientRequire();
    /// <summary>
    /// bcb holds the shared basic client record, while bce and bcp hold the enterprise and person
    /// extension records; the three are tied together only by equal Code values, never by the basic
    /// record's id.
    /// </summary>
    B_Client_Basic bcb = new B_Client_Basic();
    B_Client_Enterprise bce = new B_Client_Enterprise();
    B_Client_Penson bcp = new B_Client_Penson();
    /// <summary>
    /// Used only to read the logged-in user's name, which is stamped on the basic record as its
    /// Add_Name.
    /// </summary>
    B_User ull = new B_User();
    /// <summary>
    /// 初始化hashtable加载数据字典
    /// </summary>
    public manage_AddCRM_CustomerManage()
    {
        // Loads the dictionary once per page instance so that every GetTableList call in Page_Load
        // reads the same in-memory document; the path is resolved relative to this page, two
        // folders up, and Page_Load reads the same file again as a DataSet to find defaults.
        myDoc = new XmlDocument();
        myDoc.Load(Server.MapPath("../../Config/CRM_Dictionary.xml"));
    }

    /// <summary>
    /// Builds the empty schema that GetTableList fills, one row per dictionary entry; callers bind
    /// "sort" as the list value and "content" as the visible text.
    /// </summary>
    public static DataTable MakeTable()
    {
        DataTable parentTable = new DataTable();

        parentTable.Columns.Add("sort", typeof(string));
        // default_ and enable are typed bool, so the "True"/"False" text assigned in GetTableList
        // is converted to a boolean when the row is filled.
        parentTable.Columns.Add("default_", typeof(bool));
        parentTable.Columns.Add("enable", typeof(bool));
        parentTable.Columns.Add("content", typeof(string));

        return parentTable;
    }
    /// <summary>
    /// 获取数据字典相关信息,secid为子段名
    /// </summary>
    /// <param name="node_id"></param>
    /// <returns></returns>
    public DataTable GetTableList(string node_id)
    {
        // The XPath selects every direct child of the root element whose element name equals
        // node_id, so each dictionary category is a run of repeated sibling elements; an unknown
        // name yields an empty list and therefore an empty table.
        XmlNodeList xnl = myDoc.SelectNodes("/CRM_Dictionary/" + node_id);
        DataRow dr;
        XmlElement xe = null;
        DataTable dtList = MakeTable();

        // Each selected element must contain sort, default_, enable and content children, because
        // InnerText is read from each result of SelectSingleNode without a null check.
        for (int i = 0; i < xnl.Count; i++)
        {
            xe = (XmlElement)xnl[i];
            dr = dtList.NewRow();

            dr["sort"] = xe.SelectSingleNode("sort").InnerText;
            dr["default_"] = xe.SelectSingleNode("default_").InnerText;
            dr["enable"] = xe.SelectSingleNode("enable").InnerText;
            dr["content"] = xe.SelectSingleNode("content").InnerText;

            // Because the column is bool, ToString gives "True" only for an enabled entry, so
            // disabled entries never reach the dropdowns; rows keep document order, which is the
            // order the lists show.
            if (dr["enable"].ToString() == "True")
            {
                dtList.Rows.Add(dr);
            }
        }
        return dtList;
    }
    /// <summary>
    /// Chooses the page heading from the OAconfig setting in the site-root AppSettings.config,
    /// using values 0 to 4 for five named office variants and a BI label for any other number.
    /// </summary>
    public string UC_BI()
    {
        XmlDocument xmldoc = new XmlDocument();
        xmldoc.Load(Server.MapPath("/Config/AppSettings.config"));
        // Every add element under appSettings is scanned, and the loop does not stop at a match,
        // so if OAconfig appears twice the last one wins; if it is absent, k stays 0 and the first
        // label is returned.
        XmlNodeList nodelist = xmldoc.SelectNodes("appSettings/add");
        int k = 0;
        foreach (XmlNode node in nodelist)
        {
            // Each add element is expected to carry key and value attributes, since both are read
            // without a null check.
            if (node.Attributes["key"].Value == "OAconfig")
            {
                k = DataConverter.CLng(node.Attributes["value"].Value);
            }
        }
        if (k == 0)
        {
            return "企业办公";
        }
        else if (k == 1)
        {
            return "个人办公";
        }
        else if (k == 2)
        {
            return "政府办公";
        }
        else if (k == 3)
        {
            return "教育办公";
        }
        else if (k == 4)
        {
            return "门户办公";
        }
        // Reached for any number outside 0 to 4, for example 7 or -1.
        return "BI应用";
    }

    /// <summary>
    /// Doubles every single quote so the value can be placed inside a single-quoted SQL literal, as
    /// the Code lookups below do; for example O'Neil becomes O''Neil, and null stays null.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Dictionary document filled in the constructor and read by GetTableList; it is kept per page
    /// instance and is not shared between requests.
    /// </summary>
    XmlDocument myDoc;

    protected void Page_Load(object sender, EventArgs e)
    {
        // These two checks run on every request, postbacks included, before any data is bound or
        // saved.
        function.AccessRulo();
        B_Admin badmin = new B_Admin();
        badmin.CheckIsLogin();

        // All binding and default selection happens only on the first GET, so on a postback the
        // controls keep the values the user posted and the save handler reads those.
        if (!IsPostBack)
        {
            liTitle.Text = UC_BI();
            // The page needs FieldName in its query string, because ToString is called on it
            // directly; the same key is read again in the save handler.
            string FieldName = Request.QueryString["FieldName"].ToString();
            if (FieldName == "Client_All")
            {
                Response.Write("<script>javascript:document.title='客户组别'</script>");
                Label1.Text = "客户组别";
            }
            else if (FieldName == "Phase_Trace")
            {
                Response.Write("<script>javascript:document.title='客户阶段'</script>");
                Label1.Text = "客户阶段";
            }
            //客户信息
            //区域
            DataTable dtAreaList = GetTableList("Client_Area");
            // Every dropdown binds the dictionary "sort" as its item value and "content" as its
            // item text; the save handler mostly stores the text, so changing a content string in
            // the dictionary stops older records from matching on reload.
            DropArea.DataSource = dtAreaList;
            DropArea.DataValueField = "sort";
            DropArea.DataTextField = "content";
            DropArea.DataBind();
            //客户行业
            DataTable dtTradeList = GetTableList("Client_Calling");
            DropClientField.DataSource = dtTradeList;
            DropClientField.DataValueField = "sort";
            DropClientField.DataTextField = "content";
            DropClientField.DataBind();

            DataTable dtValue = GetTableList("Client_Value");
            DropValueLevel.DataSource = dtValue;
            DropValueLevel.DataValueField = "sort";
            DropValueLevel.DataTextField = "content";
            DropValueLevel.DataBind();


            DataTable dtCredit = GetTableList("Client_Credit");
            DropCreditLevel.DataSource = dtCredit;
            DropCreditLevel.DataValueField = "sort";
            DropCreditLevel.DataTextField = "content";
            DropCreditLevel.DataBind();

            DataTable dtImportance = GetTableList("Client_Importance");
            DropImportance.DataSource = dtImportance;
            DropImportance.DataValueField = "sort";
            DropImportance.DataTextField = "content";
            DropImportance.DataBind();

            DataTable dtconnection = GetTableList("Client_Connection");
            DropConnectionLevel.DataSource = dtconnection;
            DropConnectionLevel.DataValueField = "sort";
            DropConnectionLevel.DataTextField = "content";
            DropConnectionLevel.DataBind();

            DataTable dtsource = GetTableList("Client_Source");
            DropSourceType.DataSource = dtsource;
            DropSourceType.DataValueField = "sort";
            DropSourceType.DataTextField = "content";
            DropSourceType.DataBind();

            DataTable dtphase = GetTableList("Client_Phase");
            DropPhaseType.DataSource = dtphase;
            DropPhaseType.DataValueField = "sort";
            DropPhaseType.DataTextField = "content";
            DropPhaseType.DataBind();

            DataTable dtgroup = GetTableList("Client_Group");
            DropGroupID.DataSource = dtgroup;
            DropGroupID.DataValueField = "sort";
            DropGroupID.DataTextField = "content";
            DropGroupID.DataBind();

            //公司信息
            DataTable dtStatus = GetTableList("Co_Status");
            DropStatusInField.DataSource = dtStatus;
            DropStatusInField.DataValueField = "sort";
            DropStatusInField.DataTextField = "content";
            DropStatusInField.DataBind();

            DataTable dtSize = GetTableList("Co_Size");
            DropCompanySize.DataSource = dtSize;
            DropCompanySize.DataValueField = "sort";
            DropCompanySize.DataTextField = "content";
            DropCompanySize.DataBind();

            DataTable dtForm = GetTableList("Co_Management");
            DropManagementForms.DataSource = dtForm;
            DropManagementForms.DataValueField = "sort";
            DropManagementForms.DataTextField = "content";
            DropManagementForms.DataBind();

            //联系人
            DataTable dtDegree = GetTableList("Linkman_Education");
            DropEducation.DataSource = dtDegree;
            DropEducation.DataValueField = "sort";
            DropEducation.DataTextField = "content";
            DropEducation.DataBind();

            DataTable dtIncome = GetTableList("Linkman_Income");
            DropIncome.DataSource = dtIncome;
            DropIncome.DataValueField = "sort";
            DropIncome.DataTextField = "content";
            DropIncome.DataBind();

            //取默认值
            DataSet ds = new DataSet();
            // Reads the whole dictionary again as a DataSet, which turns each repeated element
            // name into a table of that name, and this time it includes disabled entries; a
            // category missing from the file gives a null table, which the checks below allow for.
            ds.ReadXml(Server.MapPath("../../Config/CRM_Dictionary.xml"));
            DataTable dtArea = ds.Tables["Client_Area"];
            DataTable dtCo_Status = ds.Tables["Co_Status"];
            DataTable dtCalling = ds.Tables["Client_Calling"];
            DataTable dtClient_Value = ds.Tables["Client_Value"];
            DataTable dtClient_Credit = ds.Tables["Client_Credit"];
            DataTable dtImp = ds.Tables["Client_Importance"];
            DataTable dtConn = ds.Tables["Client_Connection"];
            DataTable dtSource = ds.Tables["Client_Source"];
            DataTable dtPhase = ds.Tables["Client_Phase"];
            DataTable dtGroup = ds.Tables["Client_Group"];
            DataTable dtCo_Size = ds.Tables["Co_Size"];
            DataTable dtCo_Method = ds.Tables["Co_Management"];
            DataTable dtEdu = ds.Tables["Linkman_Education"];
            DataTable dtinc = ds.Tables["Linkman_Income"];
            string Area, CoStatus, Calling, Value, Credit, importance, connLevel, sour, phase, group, coSize, coMethod, eduDegree, income;
            // Each default starts empty and is replaced only when its category has an entry marked
            // as default.
            Area = CoStatus = Calling = Value = Credit = importance = connLevel = sour = phase = group = coSize = coMethod = eduDegree = income = "";
            if (dtArea != null && dtArea.Rows.Count > 0)
            {
                // The loop does not break, so when several entries in one category are marked
                // default, the last one in file order is the one kept.
                for (int i = 0; i < dtArea.Rows.Count; i++)
                {
                    // DataSet inference types these columns as strings, so this is an exact text
                    // match and only the spelling "True" counts as default.
                    if (dtArea.Rows[i]["default_"].ToString() == "True")
                    {
                        Area = dtArea.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtCo_Status != null && dtCo_Status.Rows.Count > 0)
            {
                for (int i = 0; i < dtCo_Status.Rows.Count; i++)
                {
                    if (dtCo_Status.Rows[i]["default_"].ToString() == "True")
                    {
                        CoStatus = dtCo_Status.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtCalling != null && dtCalling.Rows.Count > 0)
            {
                for (int i = 0; i < dtCalling.Rows.Count; i++)
                {
                    if (dtCalling.Rows[i]["default_"].ToString() == "True")
                    {
                        Calling = dtCalling.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtClient_Value != null && dtClient_Value.Rows.Count > 0)
            {
                for (int i = 0; i < dtClient_Value.Rows.Count; i++)
                {
                    if (dtClient_Value.Rows[i]["default_"].ToString() == "True")
                    {
                        Value = dtClient_Value.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtClient_Credit != null && dtClient_Credit.Rows.Count > 0)
            {
                for (int i = 0; i < dtClient_Credit.Rows.Count; i++)
                {
                    if (dtClient_Credit.Rows[i]["default_"].ToString() == "True")
                    {
                        Credit = dtClient_Credit.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtImp != null && dtImp.Rows.Count > 0)
            {
                for (int i = 0; i < dtImp.Rows.Count; i++)
                {
                    if (dtImp.Rows[i]["default_"].ToString() == "True")
                    {
                        importance = dtImp.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtConn != null && dtConn.Rows.Count > 0)
            {
                for (int i = 0; i < dtConn.Rows.Count; i++)
                {
                    if (dtConn.Rows[i]["default_"].ToString() == "True")
                    {
                        connLevel = dtConn.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtSource != null && dtSource.Rows.Count > 0)
            {
                for (int i = 0; i < dtSource.Rows.Count; i++)
                {
                    if (dtSource.Rows[i]["default_"].ToString() == "True")
                    {
                        sour = dtSource.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtPhase != null && dtPhase.Rows.Count > 0)
            {
                for (int i = 0; i < dtPhase.Rows.Count; i++)
                {
                    if (dtPhase.Rows[i]["default_"].ToString() == "True")
                    {
                        phase = dtPhase.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtGroup != null && dtGroup.Rows.Count > 0)
            {
                for (int i = 0; i < dtGroup.Rows.Count; i++)
                {
                    if (dtGroup.Rows[i]["default_"].ToString() == "True")
                    {
                        group = dtGroup.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtCo_Size != null && dtCo_Size.Rows.Count > 0)
            {
                for (int i = 0; i < dtCo_Size.Rows.Count; i++)
                {
                    if (dtCo_Size.Rows[i]["default_"].ToString() == "True")
                    {
                        coSize = dtCo_Size.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtCo_Method != null && dtCo_Method.Rows.Count > 0)
            {
                for (int i = 0; i < dtCo_Method.Rows.Count; i++)
                {
                    if (dtCo_Method.Rows[i]["default_"].ToString() == "True")
                    {
                        coMethod = dtCo_Method.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtEdu != null && dtEdu.Rows.Count > 0)
            {
                for (int i = 0; i < dtEdu.Rows.Count; i++)
                {
                    if (dtEdu.Rows[i]["default_"].ToString() == "True")
                    {
                        eduDegree = dtEdu.Rows[i]["sort"].ToString();
                    }
                }
            }
            if (dtinc != null && dtinc.Rows.Count > 0)
            {
                for (int i = 0; i < dtinc.Rows.Count; i++)
                {
                    if (dtinc.Rows[i]["default_"].ToString() == "True")
                    {
                        income = dtinc.Rows[i]["sort"].ToString();
                    }
                }
            }
            // The default entry's sort value is used as a zero-based position in the bound list,
            // not as an item value; for example a default whose sort is "2" selects the third item
            // of DropArea. These positions are later replaced in edit mode.
            DropArea.SelectedIndex = DataConverter.CLng(Area);
            DropStatusInField.SelectedIndex = DataConverter.CLng(CoStatus);
            DropClientField.SelectedIndex = DataConverter.CLng(Calling);
            DropValueLevel.SelectedIndex = DataConverter.CLng(Value);
            DropCreditLevel.SelectedIndex = DataConverter.CLng(Credit);
            DropImportance.SelectedIndex = DataConverter.CLng(importance);
            DropConnectionLevel.SelectedIndex = DataConverter.CLng(connLevel);
            DropSourceType.SelectedIndex = DataConverter.CLng(sour);
            DropPhaseType.SelectedIndex = DataConverter.CLng(phase);
            DropGroupID.SelectedIndex = DataConverter.CLng(group);
            DropCompanySize.SelectedIndex = DataConverter.CLng(coSize);
            DropManagementForms.SelectedIndex = DataConverter.CLng(coMethod);
            DropEducation.SelectedIndex = DataConverter.CLng(eduDegree);
            DropIncome.SelectedIndex = DataConverter.CLng(income);
            //编辑界面加载，按ID生成
            if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "edit")
            {
                // Edit mode is entered only with menu=edit; id is then the key of the basic
                // record, and the extension record is found afterwards through that record's Code.
                int id = DataConverter.CLng(Request.QueryString["id"]);
                // The label text set here replaces the FieldName-based caption set earlier.
                M_Client_Basic mcb = bcb.GetSelect(id);
                Label1.Text = "修改个人用户";
                //基本信息的绑定
                TxtClientName.Value = mcb.P_name;
                TxtClientNum.Value = mcb.Code;
                TxtShortedForm.Value = mcb.P_alias;

                ClientSelect.Value = mcb.Client_Upper;
                // Stored dropdown values are display text, so the item is looked up by text;
                // IndexOf gives -1 when no item has that text, for example after the entry was
                // renamed or disabled in the dictionary.
                DropArea.SelectedIndex = DropArea.Items.IndexOf(DropArea.Items.FindByText(mcb.Client_Area));
                // Client_Calling is the one basic field stored as the item value (the dictionary
                // sort), so it is restored by value, matching how the save handler writes it.
                DropClientField.SelectedValue = mcb.Client_Calling;
                DropValueLevel.SelectedIndex = DropValueLevel.Items.IndexOf(DropValueLevel.Items.FindByText(mcb.Client_Value));
                DropCreditLevel.SelectedIndex = DropCreditLevel.Items.IndexOf(DropCreditLevel.Items.FindByText(mcb.Client_Credit));
                DropImportance.SelectedIndex = DropImportance.Items.IndexOf(DropImportance.Items.FindByText(mcb.Client_Importance));
                DropConnectionLevel.SelectedIndex = DropConnectionLevel.Items.IndexOf(DropConnectionLevel.Items.FindByText(mcb.Client_Connection));
                DropSourceType.SelectedIndex = DropSourceType.Items.IndexOf(DropSourceType.Items.FindByText(mcb.Client_Source));
                DropPhaseType.SelectedIndex = DropPhaseType.Items.IndexOf(DropPhaseType.Items.FindByText(mcb.Client_Phase));
                DropGroupID.SelectedIndex = DropGroupID.Items.IndexOf(DropGroupID.Items.FindByText(mcb.Client_Group));
                TxtRemark.Value = mcb.Title;
                //单位信息的绑定
                TxtCompany.Value = mcb.Unit_Name;
                TxtDepartment.Value = mcb.Unit_Class;
                TxtPosition.Value = mcb.Unit_Post;
                TxtOperation.Value = mcb.Unit_Operation;
                TxtCompanyAddress.Value = mcb.Unit_Address;
                TxtTitle.Value = mcb.Unit_Title;

                //通用信息的绑定
                mcb.Add_Name = ull.GetLogin().UserName;
                mcb.Add_Date = DateTime.Today;
                mcb.Title = TxtRemark.Value;
                string dropstr = "";
                // Client_Type "1" marks an enterprise client and "0" a person client; these are
                // the same codes the save handler writes.
                if (mcb.Client_Type == "1")               //如果是企业用户
                {
                    // The extension row is looked up by Code only to read its Flow key, which is
                    // then used to load the full enterprise model; if no row matches, the
                    // enterprise fields stay empty.
                    DataTable dttable = bce.Select_Where("Code='" + SqlEscape(mcb.Code) + "'", "*", "");
                    if (dttable != null && dttable.Rows.Count > 0)
                    {
                        // Only the first matching row is used, so Code is expected to be unique
                        // among enterprise records.
                        int flow = DataConverter.CLng(dttable.Rows[0]["Flow"].ToString());
                        M_Client_Enterprise mce = bce.GetSelect(flow);
                        //企业信息的绑定
                        TxtBankAccount.Value = mce.Bank_Code;
                        TxtBankOfDeposit.Value = mce.Bank_Open;
                        DropManagementForms.SelectedIndex = DropManagementForms.Items.IndexOf(DropManagementForms.Items.FindByText(mce.Co_Management));
                        DropCompanySize.SelectedIndex = DropCompanySize.Items.IndexOf(DropCompanySize.Items.FindByText(mce.Co_Size));
                        DropStatusInField.SelectedIndex = DropStatusInField.Items.IndexOf(DropStatusInField.Items.FindByText(mce.Co_Status));
                        TxtClientNum.Value = mce.Code;
                        TxtTaxNum.Value = mce.Tax_Code;
                        TxtAnnualSales.Value = mce.Sales.ToString();
                        TxtRegisteredCapital.Value = mce.Reg_Capital.ToString();
                        TxtBusinessScope.Value = mce.Operation_Bound;
                        TxtHomepage1.Value = mce.Homepage;
                        TxtFax1.Value = mce.Fax_phone;
                        TxtPhone.Value = mce.Phone;

                        TxtAddress.Value = mce.Message_Address;
                        TxtZipCodeW.Value = mce.ZipCodeW;
                        country.Value = mce.country;
                        province.Value = mce.province;
                        city.Value = mce.city;
                        // Country, province and city are also set in the browser after load, with
                        // each value encoded for a double-quoted JavaScript string; the order
                        // matters because province_onchange runs between setting the province and
                        // the city.
                        dropstr += "document.getElementById(\"country\").value = \"" + System.Web.HttpUtility.JavaScriptStringEncode(mce.country) + "\";";
                        // province_onchange is called after the province is set so that the
                        // client-side city list is refilled before the city value is assigned on
                        // the next statement; without that, the stored city may not be found.
                        dropstr += "document.getElementById(\"province\").value = \"" + System.Web.HttpUtility.JavaScriptStringEncode(mce.province) + "\";province_onchange(province,city);";
                        dropstr += "document.getElementById(\"city\").value = \"" + System.Web.HttpUtility.JavaScriptStringEncode(mce.city) + "\";";
                    }
                }
                else if (mcb.Client_Type == "0")                   //如果是个人联系人
                {
                    DataTable dttable = bcp.Select_Where("Code='" + SqlEscape(mcb.Code) + "'", "*", "");
                    if (dttable != null && dttable.Rows.Count > 0)
                    {
                        // Same lookup pattern as the enterprise branch: the Flow of the first
                        // person row with this Code loads the full person model.
                        int flow = DataConverter.CLng(dttable.Rows[0]["Flow"].ToString());
                        M_Client_Penson mcp = bcp.GetSelect(flow);
                        //个人信息的绑定
                        TxtClientNum.Value = mcp.Code;
                        sex.Value = mcp.Sex;
                        Marriage.Value = mcp.Marriage;
                        DpkBirthday.Value = mcp.Birthday.ToString();
                        TxtIDCard.Value = mcp.Id_Code;
                        TxtNativePlace.Value = mcp.Native;
                        TxtNation.Value = mcp.Nation;
                        DropEducation.SelectedIndex = DropEducation.Items.IndexOf(DropEducation.Items.FindByText(mcp.Education));
                        TxtGraduateFrom.Value = mcp.Finish_School;
                        TxtInterestsOfLife.Value = mcp.Life_Love;
                        TxtInterestsOfCulture.Value = mcp.Cultrue_Love;
                        TxtInterestsOfOther.Value = mcp.Other_Love;
                        TxtInterestsOfSport.Value = mcp.Sport_Love;
                        TxtInterestsOfAmusement.Value = mcp.FUN_Love;
                        // Income is stored as the dropdown's display text, so its string form is
                        // matched against item text here.
                        DropIncome.SelectedIndex = DropIncome.Items.IndexOf(DropIncome.Items.FindByText(mcp.Income.ToString()));
                        TxtFamily.Value = mcp.Home_Circs;
                        TxtAim.Value = mcp.Aim_Code;
                        TxtFax.Value = mcp.Fax_phone;
                        TxtAddress.Value = mcp.Message_Address;
                        TxtOfficePhone.Value = mcp.Work_Phone;
                        TxtHomePhone.Value = mcp.Home_Phone;
                        TxtMobile.Value = mcp.Telephone;
                        TxtPHS.Value = mcp.Little_Smart;
                        TxtHomepage.Value = mcp.Homepage;
                        TxtEmail.Value = mcp.Email_Address;
                        TxtQQ.Value = mcp.QQ_Code;
                        TxtMSN.Value = mcp.MSN_Code;
                        TxtUC.Value = mcp.UC_Code;
                        TxtYahoo.Value = mcp.YaoHu_Code;
                        TxtICQ.Value = mcp.ICQ_Code;
                        TxtZipCodeW.Value = mcp.ZipCodeW;
                        country.Value = mcp.country;
                        province.Value = mcp.province;
                        city.Value = mcp.city;
                        dropstr += "document.getElementById(\"country\").value = \"" + System.Web.HttpUtility.JavaScriptStringEncode(mcp.country) + "\";";
                        dropstr += "document.getElementById(\"province\").value = \"" + System.Web.HttpUtility.JavaScriptStringEncode(mcp.province) + "\";province_onchange(province,city);";
                        dropstr += "document.getElementById(\"city\").value = \"" + System.Web.HttpUtility.JavaScriptStringEncode(mcp.city) + "\";";
                    }
                }
                // The radio buttons are crossed over relative to the codes: RadlClientType_0
                // stands for enterprise (type "1") and RadlClientType_1 for person; the save
                // handler relies on this same pairing.
                if (mcb.Client_Type == "1")
                {
                    RadlClientType_0.Checked = true;
                    // The registered script runs on window load in this order: initialize, then
                    // isPerson to show the section for the client type, then the dropstr
                    // assignments. Any type other than "1" falls through to the person branch,
                    // where dropstr is empty when no person row was found.
                    this.Page.RegisterClientScriptBlock("script", "<script>window.onload=function(){initialize();isPerson('Enterprise_Add');" + dropstr + "}</script>");
                }
                else
                {
                    RadlClientType_1.Checked = true;
                    this.Page.RegisterClientScriptBlock("script", "<script>window.onload=function(){initialize();isPerson('Person_Add');" + dropstr + "}</script>");

                }
            }
            else             //新增的话就生成编码,生成代码保证了修改的时候不会产生新的编码
            {
                // A new client receives its Code once, on first load; because it lives in the form
                // field, a postback keeps it, and the save handler uses it as the key that links
                // the basic and extension records.
                TxtClientNum.Value = function.GetFileName();
            }
        }
    }
    /// <summary>
    /// Saves the form in two stages, first the extension record chosen by the radio button and then
    /// the basic record. Insert or update is decided separately for each: by the id in the query
    /// string for the basic record, and by whether a row with the same Code exists for the
    /// extension.
    /// </summary>
    protected void ctl00_CphContent_BtnSave_Click(object sender, EventArgs e)
    {
        // A missing or zero id means a new client; any positive id means the existing basic record
        // with that key is edited.
        int id = DataConverter.CLng(Request.QueryString["id"]);
        M_Client_Basic mcb = new M_Client_Basic();
        if (id > 0)                  //id大于0则是编辑
        {
            // The stored record is loaded first, so fields this form does not set keep their saved
            // values when it is updated.
            mcb = bcb.GetSelect(id);
        }
        M_Client_Enterprise mce = new M_Client_Enterprise();
        M_Client_Penson mcp = new M_Client_Penson();
        string editType = Request.QueryString["FieldName"].ToString();                           //让返回的时候不会出现编辑/添加客户的问题
        //客户基本信息
        mcb.P_name = TxtClientName.Value;
        mcb.Code = TxtClientNum.Value;
        mcb.P_alias = TxtShortedForm.Value;

        mcb.Client_Upper = ClientSelect.Value;
        // Dropdown choices are saved by their trimmed display text, which Page_Load later matches
        // with FindByText; Client_Calling on the next line is the exception and is saved by value.
        mcb.Client_Area = DropArea.SelectedItem.Text.Trim();
        mcb.Client_Calling = DropClientField.SelectedValue;
        mcb.Client_Value = DropValueLevel.SelectedItem.Text.Trim();
        mcb.Client_Credit = DropCreditLevel.SelectedItem.Text.Trim();
        mcb.Client_Importance = DropImportance.SelectedItem.Text.Trim();
        mcb.Client_Connection = DropConnectionLevel.SelectedItem.Text.Trim();
        mcb.Client_Source = DropSourceType.SelectedItem.Text.Trim();
        mcb.Client_Phase = DropPhaseType.SelectedItem.Text.Trim();
        mcb.Client_Group = DropGroupID.SelectedItem.Text.Trim();
        mcb.Title = TxtRemark.Value;

        // Checked radio RadlClientType_0 means enterprise; see the matching pairing in Page_Load.
        if (RadlClientType_0.Checked)           //如果是企业用户
        {
            //公司用户扩展信息
            //如果是编辑的话加载数据
            DataTable dttable = bce.Select_Where("Code='" + SqlEscape(mcb.Code) + "'", "*", "");
            // When an enterprise row with this Code already exists, it is loaded so its unbound
            // fields are kept and the same row is updated rather than a duplicate being inserted.
            if (dttable != null && dttable.Rows.Count > 0)
            {
                mce = bce.GetEnterpriseByCode(mcb.Code);
            }
            mcb.Client_Type = "1";
            mce.Bank_Code = TxtBankAccount.Value;
            mce.Bank_Open = TxtBankOfDeposit.Value;
            mce.Co_Management = DropManagementForms.SelectedItem.Text.Trim();
            mce.Co_Size = DropCompanySize.SelectedItem.Text.Trim();
            mce.Co_Status = DropStatusInField.SelectedItem.Text.Trim();
            mce.Code = TxtClientNum.Value;
            mce.Tax_Code = TxtTaxNum.Value;
            // An empty box is turned into "0" before conversion, so an empty annual sales or
            // registered capital field is saved as 0.
            mce.Sales = DataConverter.CDouble(TxtAnnualSales.Value == "" ? "0" : TxtAnnualSales.Value);
            mce.Reg_Capital = DataConverter.CDouble(TxtRegisteredCapital.Value == "" ? "0" : TxtRegisteredCapital.Value);
            mce.Operation_Bound = TxtBusinessScope.Value;
            mce.Homepage = TxtHomepage1.Value;
            mce.Fax_phone = TxtFax1.Value;
            mce.Phone = TxtPhone.Value;
            // Address, country, province, city and zip code are read from the posted form by field
            // name rather than from the server controls, which picks up the values the client-side
            // script last set.
            mce.Message_Address = Request.Form["TxtAddress"];
            mce.country = Request.Form["country"];
            mce.province = Request.Form["province"];
            mce.city = Request.Form["city"];
            mce.ZipCodeW = Request.Form["TxtZipCodeW"];
            // The same existence test as above decides between update and insert, so this step
            // never creates a second enterprise row for one Code.
            if (dttable != null && dttable.Rows.Count > 0)
            {
                bce.GetUpdate(mce);
            }
            else
            {
                bce.GetInsert(mce);
            }
        }
        else                     //如果是个人用户
        {
            //个人用户扩展信息
            DataTable dttable = bcp.Select_Where("Code='" + SqlEscape(mcb.Code) + "'", "*", "");
            // Person branch mirrors the enterprise one: an existing person row with this Code is
            // loaded, filled from the form and then updated, otherwise a new row is inserted.
            if (dttable != null && dttable.Rows.Count > 0)
            {
                mcp = bcp.GetPenSonByCode(mcb.Code);
            }
            mcb.Client_Type = "0";
            mcp.Code = TxtClientNum.Value;
            mcp.Sex = sex.Value;
            mcp.Marriage = Marriage.Value;
            // The birthday text from the date picker is converted by DataConverter.CDate before it
            // is stored.
            mcp.Birthday = DataConverter.CDate(DpkBirthday.Value);
            mcp.Id_Code = TxtIDCard.Value;
            mcp.Native = TxtNativePlace.Value;
            mcp.Nation = TxtNation.Value;
            mcp.Education = DropEducation.SelectedItem.Text.Trim();
            mcp.Finish_School = TxtGraduateFrom.Value;
            mcp.Life_Love = TxtInterestsOfLife.Value;
            mcp.Cultrue_Love = TxtInterestsOfCulture.Value;
            mcp.Other_Love = TxtInterestsOfOther.Value;
            mcp.Sport_Love = TxtInterestsOfSport.Value;
            mcp.FUN_Love = TxtInterestsOfAmusement.Value;
            // Income is saved as untrimmed display text, unlike the other dropdowns, and Page_Load
            // matches it back by text.
            mcp.Income = DropIncome.SelectedItem.Text;
            mcp.Home_Circs = TxtFamily.Value;
            mcp.Aim_Code = TxtAim.Value;
            mcp.Fax_phone = TxtFax.Value;
            mcp.Message_Address = Request.Form["TxtAddress"];
            mcp.Work_Phone = TxtOfficePhone.Value;
            mcp.Home_Phone = TxtHomePhone.Value;
            mcp.Telephone = TxtMobile.Value;
            mcp.Little_Smart = TxtPHS.Value;
            mcp.Homepage = TxtHomepage.Value;
            mcp.Email_Address = TxtEmail.Value;
            mcp.QQ_Code = TxtQQ.Value;
            mcp.MSN_Code = TxtMSN.Value;
            mcp.UC_Code = TxtUC.Value;
            mcp.YaoHu_Code = TxtYahoo.Value;
            mcp.ICQ_Code = TxtICQ.Value;
            mcp.ZipCodeW = Request.Form["TxtZipCodeW"];
            mcp.country = Request.Form["country"];
            mcp.province = Request.Form["province"];
            mcp.city = Request.Form["city"];
            // Decided by the lookup made before the fields were filled, not by the page's id.
            if (dttable != null && dttable.Rows.Count > 0)
            {
                bcp.GetUpdate(mcp);
            }
            else
            {
                bcp.GetInsert(mcp);
            }
        }
        //通用信息的绑定
        mcb.Unit_Name = TxtCompany.Value;
        mcb.Unit_Class = TxtDepartment.Value;
        mcb.Unit_Post = TxtPosition.Value;
        mcb.Unit_Operation = TxtOperation.Value;
        mcb.Unit_Address = TxtCompanyAddress.Value;
        mcb.Unit_Title = TxtTitle.Value;
        // Every save, whether an edit or an add, stamps the current user and today's date at
        // midnight on the basic record.
        mcb.Add_Name = ull.GetLogin().UserName;
        mcb.Add_Date = DateTime.Today;
        mcb.Title = TxtRemark.Value;
        // The basic record is written after the extension record, and its Client_Type comes from
        // the branch above, so a later reload opens the matching section.
        if (id > 0)
        {
            bcb.GetUpdate(mcb);
            // The script is written straight into the response, so the browser shows the message
            // and then leaves for the client list without using the rest of the page.
            Response.Write("<script>alert('修改成功！！');location.href='CustomerList.aspx';</script>");
        }
        else
        {
            bcb.GetInsert(mcb);
            Response.Write("<script>alert('添加成功！！');location.href='CustomerList.aspx';</script>");
        }
    }
    /// <summary>
    /// Goes back to the client list without reading or saving the form.
    /// </summary>
    protected void ctl00_CphContent_BtnSave0_Click(object sender, EventArgs e)
    {
        // Navigation is done by a script written into the response, not by a server redirect, so
        // the page still renders after it.
        Response.Write("<script>location.href='CustomerList.aspx';</script>");
    }
}

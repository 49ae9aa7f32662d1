/*
 * Drives the customer editor page as a signed-in administrator: opening it, adding an enterprise
 * and a person, and editing a person. Save fetches the page and takes the client code it proposes.
 * It posts that code back with fixed location fields plus the test's own, then returns the code.
 * Field then uses the code to read single columns from the database. These tests do not clear the
 * tables; they find their rows by the saved code.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class CustomerManageTests
    {
        const string Add = Site.Root + "AddCRM/CustomerManage.aspx?FieldName=Client_All";
        readonly Site site;
        /// <summary>
        /// A new instance is built for each test, so each test signs in once and keeps that session
        /// cookie for all its requests.
        /// </summary>
        readonly HttpClient admin;

        public CustomerManageTests(Site site)
        {
            this.site = site;
            admin = site.SignedIn();
        }

        /// <summary>
        /// Saves the page at url as a browser would, the code it shows included; the code.
        /// </summary>
        string Save(string url, params (string, string)[] fields)
        {
            // The code is the digits in the TxtClientNum box's value. If the box shows none, the
            // code is empty.
            string code = Regex.Match(admin.GetStringAsync(url).Result, "id=\"TxtClientNum\" type=\"text\" value=\"(\\d+)\"").Groups[1].Value;
            // RadlClientType_0 is the default here. A test that passes RadlClientType overrides
            // it, because Site.Post writes later fields over earlier ones.
            var form = new[] { ("RadlClientType", "RadlClientType_0"), ("TxtClientNum", code), ("country", "中国"), ("province", "广东"), ("city", "深圳"),
                ("TxtZipCodeW", "518000"), ("BtnSave", "保存") };
            string page = Site.Post(admin, url, form.Concat(fields).ToArray());
            // A successful save answers with a script that sends the browser to the list; any
            // other answer fails the test here.
            Assert.Contains("location.href='CustomerList.aspx'", page);
            return code;
        }

        string Field(string table, string column, string code)
        {
            // Reads one value from the first row whose Code matches and returns it as text.
            return site.Query("SELECT " + column + " FROM " + table + " WHERE Code='" + code + "'").ToString();
        }

        [Fact]
        public void NewPageIsTitledAndFilledFromDictionary()
        {
            string page = admin.GetStringAsync(Add).Result;
            Assert.Contains("document.title='客户组别'", page);
            // On a new page the source dropdown lists values 0, 1 and 2 in order, with 2
            // preselected.
            Assert.Matches("name=\"DropSourceType\"[^>]*>\\s*<option value=\"0\">电话来访</option>\\s*<option value=\"1\">客户介绍</option>\\s*<option selected=\"selected\" value=\"2\">网站", page);
            // A different FieldName changes the page title to match that field.
            Assert.Contains("客户阶段", admin.GetStringAsync(Site.Root + "AddCRM/CustomerManage.aspx?FieldName=Phase_Trace").Result);
        }

        [Fact]
        public void AddsEnterprise()
        {
            string code = Save(Add, ("TxtClientName", "星河贸易"), ("TxtRegisteredCapital", "500"));
            // The radio choice RadlClientType_0 is stored as Client_Type 1, with its details in
            // Client_Enterprise.
            Assert.Equal("1", Field("Client_Basic", "Client_Type", code));
            Assert.Equal("星河贸易", Field("Client_Basic", "P_name", code));
            // Add_Name comes from the signed-in user, and Add_Date starts with today's date.
            Assert.Equal("admin", Field("Client_Basic", "Add_Name", code));
            Assert.StartsWith(DateTime.Today.ToString("yyyy-MM-dd"), Field("Client_Basic", "Add_Date", code));
            Assert.Equal("0", Field("Client_Enterprise", "Sales", code));
            Assert.Equal("500", Field("Client_Enterprise", "Reg_Capital", code));
            Assert.Equal("深圳", Field("Client_Enterprise", "city", code));
        }

        [Fact]
        public void AddsPerson()
        {
            // RadlClientType_1 is stored as Client_Type 0, with the person details, province
            // included, in Client_Penson.
            string code = Save(Add, ("RadlClientType", "RadlClientType_1"), ("DpkBirthday", "1990-05-06"));
            Assert.Equal("0", Field("Client_Basic", "Client_Type", code));
            Assert.StartsWith("1990-05-06", Field("Client_Penson", "Birthday", code));
            Assert.Equal("广东", Field("Client_Penson", "province", code));
        }

        [Fact]
        public void EditsPersonInPlace()
        {
            string code = Save(Add, ("RadlClientType", "RadlClientType_1"), ("TxtClientName", "李四"), ("DropValueLevel", "0"), ("DropEducation", "3"));
            // The edit URL finds the client by its Flow, not by its code.
            string edit = Site.Root + "AddCRM/CustomerManage.aspx?menu=edit&FieldName=Client_All&id=" + Field("Client_Basic", "Flow", code);
            string page = admin.GetStringAsync(edit).Result;
            Assert.Contains("value=\"李四\"", page);
            // The edit page restores what was saved: the person panel, the selected options and,
            // below, the city set by script.
            Assert.Contains("isPerson('Person_Add');", page);
            Assert.Matches("name=\"DropValueLevel\"[^>]*>\\s*<option selected=\"selected\" value=\"0\">高</option>\\s*<option value=\"1\">中</option>", page);
            Assert.Matches("name=\"DropEducation\"[^>]*>\\s*<option value=\"0\">高中</option>(?:\\s*<option value=\"\\d\">[^<]+</option>)*\\s*<option selected=\"selected\" value=\"3\">硕士</option>", page);
            Assert.Contains("document.getElementById(\"city\").value = \"深圳\"", page);
            // Saving the edit page with the code it shows must update the existing rows in place,
            // leaving one row per table for this code.
            Save(edit, ("RadlClientType", "RadlClientType_1"), ("TxtClientName", "李四明"));
            Assert.Equal("李四明", Field("Client_Basic", "P_name", code));
            Assert.Equal(1L, site.Query("SELECT COUNT(*) FROM Client_Basic WHERE Code='" + code + "'"));
            Assert.Equal(1L, site.Query("SELECT COUNT(*) FROM Client_Penson WHERE Code='" + code + "'"));
        }
    }
}

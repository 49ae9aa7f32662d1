/*
 * Tests the customer list page over HTTP against the shared running site. It covers filtering by
 * client kind, paging, deleting and the empty list. Each test starts with empty client tables,
 * because the constructor clears them. It then puts rows straight into the database with
 * Site.AddClient and reads the rendered HTML back with regexes.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    /// <summary>
    /// Every class in the "site" collection shares one Site fixture, so xUnit runs their tests one
    /// after another against the same database.
    /// </summary>
    [Collection("site")]
    public class CustomerListTests
    {
        const string List = Site.Root + "AddCRM/CustomerList.aspx";
        readonly Site site;

        public CustomerListTests(Site site)
        {
            this.site = site;
            // Clearing before each test keeps counts such as Allnum free of rows left by other
            // tests.
            site.Clear();
        }

        string Get(string query)
        {
            return site.Client().GetStringAsync(List + query).Result;
        }

        static int Rows(string page)
        {
            // Each listed client has one edit link, so the number of matches is the number of rows
            // on the page.
            return Regex.Matches(page, "menu=edit&id=").Count;
        }

        static string Label(string page, string id)
        {
            // Returns the text between the opening tag of the element with this id and the next
            // tag. If nothing matches, it returns an empty string, because a failed match's group
            // value is empty.
            return Regex.Match(page, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;
        }

        [Fact]
        public void FiltersByKind()
        {
            // Client_Type 0 is listed under usertype=1 and 1 under usertype=2. The markup in the
            // name checks that the page HTML-encodes it.
            site.AddClient("张三 <i>", "0");
            site.AddClient("华星科技", "1");
            string all = Get(""), persons = Get("?usertype=1"), enterprises = Get("?usertype=2");
            // The enterprise was added second yet appears first, so the later row is listed ahead.
            Assert.True(all.IndexOf("华星科技") < all.IndexOf("张三"), "newest first");
            Assert.Equal("2", Label(all, "Allnum"));
            Assert.Contains("张三 &lt;i&gt;", persons);
            Assert.DoesNotContain("华星科技", persons);
            Assert.Contains("华星科技", enterprises);
            Assert.DoesNotContain("张三", enterprises);
            Assert.Equal("1", Label(enterprises, "Allnum"));
        }

        [Fact]
        public void Pages()
        {
            // Five rows at two per page give three pages holding 2, 2 and 1 rows.
            for (int i = 1; i <= 5; i++) site.AddClient("客户" + i, "0");
            string first = Get("?txtPage=2");
            Assert.Equal(2, Rows(first));
            Assert.Equal("3", Label(first, "PageSize"));
            Assert.Contains("?Currentpage=2&txtPage=2", first);
            string last = Get("?CurrentPage=3&txtPage=2");
            Assert.Equal(1, Rows(last));
            Assert.Contains("客户1", last);
            // This post-back does what the DropDownList1 change does in a browser and jumps to
            // page 2. With the newest row first, that page holds 客户3 and 客户2.
            string second = Site.Post(site.Client(), List + "?txtPage=2", ("__EVENTTARGET", "DropDownList1"), ("DropDownList1", "2"), ("txtPage", "2"));
            Assert.Equal("2", Label(second, "Nowpage"));
            Assert.Contains("客户3", second);
        }

        [Fact]
        public void DeletesClient()
        {
            long id = site.AddClient("待删客户", "1");
            site.AddClient("留下客户", "1");
            // Without sign-in, the delete link only shows a password prompt, and both rows remain,
            // as the next line checks.
            Assert.Contains("TxtPassword", Get("?menu=delete&id=" + id));
            Assert.Equal(2L, site.Query("SELECT COUNT(*) FROM Client_Basic"));
            // A signed-in client deletes the row in the same GET and gets back the refreshed list.
            string page = site.SignedIn().GetStringAsync(List + "?menu=delete&id=" + id).Result;
            Assert.DoesNotContain("待删客户", page);
            Assert.Contains("留下客户", page);
            Assert.Equal(1L, site.Query("SELECT COUNT(*) FROM Client_Basic"));
        }

        [Fact]
        public void EmptyListCountsNone()
        {
            string page = Get("");
            Assert.Equal(0, Rows(page));
            Assert.Equal("0", Label(page, "Allnum"));
            Assert.Contains("企业办公", page);
        }
    }
}

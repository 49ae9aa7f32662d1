/*
 * Tests the page that lists clients to pick from, twelve to a page. With menu=select and an id,
 * the page also writes a setvalue call that puts the chosen name into ClientSelect.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class SelectProjectNameTests
    {
        const string Picker = Site.Root + "AddOn/SelectProjectName.aspx";
        readonly Site site;

        public SelectProjectNameTests(Site site)
        {
            this.site = site;
            site.Clear();
        }

        [Fact]
        public void ListsTwelveAPage()
        {
            // Thirteen rows fill page one with twelve, newest first, and leave the oldest alone on
            // page two.
            for (int i = 1; i <= 13; i++) site.AddClient("上级" + i, "1");
            var client = site.Client();
            string first = client.GetStringAsync(Picker).Result;
            Assert.Equal(12, Regex.Matches(first, "menu=select&id=").Count);
            Assert.Contains("上级13", first);
            string second = client.GetStringAsync(Picker + "?CurrentPage=2").Result;
            Assert.Single(Regex.Matches(second, "menu=select&id="));
            // The > and < around the name stop 上级1 from matching 上级10 to 上级13.
            Assert.Contains(">上级1<", second);
        }

        [Fact]
        public void SelectSetsClientSelect()
        {
            long id = site.AddClient("北辰集团", "1");
            string page = site.Client().GetStringAsync(Picker + "?menu=select&id=" + id).Result;
            Assert.Contains("setvalue('ClientSelect','北辰集团');;onstr();", page);
            id = site.AddClient("O'Neil <b>商行</b>", "1");
            page = site.Client().GetStringAsync(Picker + "?menu=select&id=" + id).Result;
            Assert.Contains("setvalue('ClientSelect','O\\u0027Neil \\u003cb\\u003e商行\\u003c/b\\u003e');", page);
            Assert.Contains(">O&#39;Neil &lt;b&gt;商行&lt;/b&gt;</a>", page);
        }
    }
}

/*
 * Checks the maps page (BAM.aspx) through a signed-in Browser: the grid's paging, the search box
 * with its empty-result panel, and the Excel export. Each test starts from a new user via
 * Browser.SignedInTo, so no test depends on another's page state.
 */
using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace BCC.Tests
{
    [Collection("Site")]
    public class MapsTests
    {
        /// <summary>
        /// Counts occurrences as split pieces less one: "x&lt;/td&gt;y&lt;/td&gt;" split on
        /// "&lt;/td&gt;" gives three pieces, so 2. Options 0 keeps empty pieces, so matches that
        /// sit side by side still count.
        /// </summary>
        private static int Count(string html, string text)
        {
            return html.Split(new[] { text }, 0).Length - 1;
        }

        /// <summary>
        /// Posts the search button's name with its caption, which is how the page sees that button
        /// clicked.
        /// </summary>
        private static string Search(Browser browser, string text)
        {
            return browser.PostBack(new Dictionary<string, string>
            {
                { browser.Field("$txtSearch"), text },
                { browser.Field("$btnSearch"), "Search" }
            });
        }

        [Fact]
        public void ListsMapsTwentyFiveAPageWithTheApplications()
        {
            Browser browser = Browser.SignedInTo("BAM.aspx");
            Assert.Contains("Configured BizTalk Applications", browser.Html);
            Assert.Contains("Partners", browser.Html);
            Assert.Contains("<th scope=\"col\">Source schema</th>", browser.Html);
            Assert.Equal(25, Count(browser.Html, "ToPartner</td>"));
            Assert.Contains(">Orders.Maps.BackorderToPartner</td>", browser.Html);
            // Page one lists 25 rows ending in ToPartner and page two lists 7. Paging is a
            // postback with the grid as target and "Page$n" as argument.
            browser.PostBack(new Dictionary<string, string>(), "ctl00$leftContentPlaceHolder$gridMaps", "Page$2");
            Assert.Equal(7, Count(browser.Html, "ToPartner</td>"));
            Assert.DoesNotContain(">Orders.Maps.BackorderToPartner</td>", browser.Html);
            browser.PostBack(new Dictionary<string, string>(), "ctl00$leftContentPlaceHolder$gridMaps", "Page$1");
            Assert.Contains(">Orders.Maps.BackorderToPartner</td>", browser.Html);
        }

        [Fact]
        public void SearchShowsMatchingMapsOrTheEmptyPanel()
        {
            Browser browser = Browser.SignedInTo("BAM.aspx");
            string html = Search(browser, "Refund");
            Assert.Equal(1, Count(html, "ToPartner</td>"));
            Assert.Contains(">Payments.Maps.RefundToPartner</td>", html);
            html = Search(browser, "NoSuchMap");
            Assert.Contains("No maps match the search.", html);
            // With no matches the grid is not rendered at all.
            Assert.DoesNotContain("_gridMaps", html);
        }

        [Fact]
        public void ExportSendsTheSearchedMapsAsAnExcelFile()
        {
            Browser browser = Browser.SignedInTo("BAM.aspx");
            // Send is used instead of PostBack because the answer is a file, so Browser.Html stays
            // on the maps page. The export uses the typed text without a search click, and "Order"
            // matches both order maps but not the refund map.
            HttpResponseMessage response = browser.Send(new Dictionary<string, string> { { browser.Field("$txtSearch"), "Order" } },
                "ctl00$leftContentPlaceHolder$btnExportToExcel2");
            Assert.Equal("application/vnd.ms-excel", response.Content.Headers.ContentType.MediaType);
            string table = response.Content.ReadAsStringAsync().Result;
            Assert.Contains(">Orders.Maps.OrderToPartner</td>", table);
            Assert.Contains(">Orders.Maps.BackorderToPartner</td>", table);
            Assert.DoesNotContain("RefundToPartner", table);
        }
    }
}

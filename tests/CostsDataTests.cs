/*
 * Runs CostsData's report builders and price-file loading with the same arguments MainForm passes,
 * then checks the HTML they return as plain text. Most checks pull amounts from the Total row
 * through the Totals helper. The price-file tests write a temporary XML file and delete it once it
 * has been read.
 */
namespace Exchange_ROI_Tool.Tests
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using Xunit;

    /// <summary>
    /// The reports and the price list, as the main window calls them;
    /// figures worked out by hand from the default prices
    /// </summary>
    public class CostsDataTests
    {
        public CostsDataTests()
        {
            // The expected amounts use a comma for thousands and a dot for decimals, so the
            // culture is set to invariant before each test; otherwise the number format of the
            // machine's culture could break every string comparison.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// The amounts of the Total row, left to right
        /// </summary>
        private static string[] Totals(string html)
        {
            // Everything after the first Total marker is scanned, so in the one-table report all
            // three version totals are collected left to right; with no marker, IndexOf gives -1
            // and Substring throws.
            string row = html.Substring(html.IndexOf(">Total<o:p>"));
            // The group keeps the amount without its dollar sign, e.g. "71,225.00$" yields
            // "71,225.00"; an amount needs exactly two decimals to match.
            MatchCollection matches = Regex.Matches(row, @"([\d,]+\.\d\d)\$");
            string[] totals = new string[matches.Count];
            for (int i = 0; i < matches.Count; i++)
                totals[i] = matches[i].Groups[1].Value;
            return totals;
        }

        [Theory]
        [InlineData("2007", 1000, 0.05, false, false, "71,225.00")]  // 50GB in all: Exchange Standard
        [InlineData("2010", 100, 0.75, false, false, "12,275.00")]   // 75GB in all: still Standard
        [InlineData("2010", 100, 0.76, false, false, "14,776.00")]   // over 75GB: Exchange Enterprise
        [InlineData("2007", 1000, 0.5, true, false, "108,050.00")]  // cluster: 2007 adds two servers
        [InlineData("2010", 1000, 0.5, true, false, "86,900.00")]   // cluster: 2010 doubles
        [InlineData("2010", 1000, 0.5, false, true, "148,200.00")]  // DRP doubles the total
        [InlineData("2003", 1000, 0.5, false, true, "82,950.00")]   // 2003 has no DRP
        public void CreateReport_Total(string type, int mailBoxes, double maxMailBoxSize, bool cluster, bool DRP, string total)
        {
            string html = new CostsData().CreateReport(type, mailBoxes, maxMailBoxSize, cluster, DRP, false);

            // Expecting a one-element array also checks that a single-version report has exactly
            // one amount in its Total row.
            Assert.Equal(new[] { total }, Totals(html));
            Assert.Contains("EXCHANGE " + type + " COSTS REPORT", html);
        }

        [Fact]
        public void CreateReport_NarrowHalvesColumns()
        {
            CostsData data = new CostsData();

            Assert.Contains("width:3.50in", data.CreateReport("2007", 10, 1, false, false, false));
            // Narrow mode is the only difference between the two calls, and it halves the column
            // width from 3.50in to 1.75in.
            Assert.Contains("width:1.75in", data.CreateReport("2007", 10, 1, false, false, true));
        }

        [Theory]
        [InlineData("2003", 800, 3900.0)]    // 1 server, 4GB
        [InlineData("2003", 801, 7800.0)]    // 2 servers past 800 mailboxes
        [InlineData("2007", 1024, 4400.0)]   // 4GB + 5GB for 1024 mailboxes
        [InlineData("2007", 1025, 4500.0)]   // a started GB counts whole
        [InlineData("2010", 10001, 12700.0)] // 2 servers past 10000 mailboxes, 4GB each + 49GB for the mailboxes
        public void ServerHardwareCost_Sizing(string type, int mailBoxes, double cost)
        {
            Assert.Equal(cost, new CostsData().ServerHardwareCost(type, mailBoxes));
        }

        [Theory]
        [InlineData(false, false, false, "82,950.00", "74,850.00", "74,100.00")]
        [InlineData(true, true, true, "159,550.00", "166,950.00", "94,300.00")]
        public void CreateReportOneTable_Totals(bool cluster, bool DRP, bool Archive, string total2003, string total2007, string total2010)
        {
            // Archive size is 2GB here; all other inputs match the single-version cases, so the
            // first-row totals equal 82,950 for 2003 there too.
            string html = new CostsData().CreateReportOneTable(1000, 0.5, cluster, DRP, Archive, 2);

            Assert.Equal(new[] { total2003, total2007, total2010 }, Totals(html));
            Assert.Equal(Archive, html.Contains("Mailbox Archive"));
            // The archive price line appears only when Archive is checked, never when it is off.
            Assert.Equal(Archive, html.Contains("Estimated price: 52,000.00$"));
        }

        [Fact]
        public void CreateCloudReport_MonthAnd36Months()
        {
            CostsData data = new CostsData();
            string html = data.CreateCloudReport(1000, data.CostCloud);

            Assert.Contains("5,000.00$", html);
            // The month figure is 1000 mailboxes at the default cloud price, and 180,000 is that
            // 5,000 times 36 months.
            Assert.Contains("180,000.00$", html);
        }

        [Fact]
        public void LoadedPricesShowInReports()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<values><value name=\"CostCloud\" price=\"7.5\" /></values>");
            CostsData data = new CostsData(file);
            // Deleting the file before building the report shows the loaded price is kept in
            // memory, not read again later.
            File.Delete(file);

            // 1000 mailboxes × 7.5 = 7,500 a month, and × 36 = 270,000.
            Assert.Contains("270,000.00$", data.CreateCloudReport(1000, data.CostCloud));
        }

        [Fact]
        public void WriteToXML_LoadsBackTheSamePrices()
        {
            string file = Path.GetTempFileName();
            CostsData saved = new CostsData();
            saved.writeToXML(file);
            CostsData loaded = new CostsData(file);
            File.Delete(file);

            // Reflection compares every public property, so any price property added later is
            // covered by the round trip without changing this test.
            foreach (var property in typeof(CostsData).GetProperties())
                Assert.Equal(property.GetValue(saved), property.GetValue(loaded));
        }

        [Fact]
        public void AttributesInWrongOrderAreRejected()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<values><value price=\"7.5\" name=\"CostCloud\" /></values>");

            // The same attributes with price written before name are refused, so the loader
            // depends on attribute order.
            Assert.Throws<System.Xml.XmlException>(() => new CostsData(file));
            File.Delete(file);
        }
    }
}

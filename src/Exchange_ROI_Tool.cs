/*
 * Holds a set of unit prices and turns them into HTML cost estimates for mail server setups of the
 * "2003", "2007" and "2010" types. Prices come either from built-in defaults or from an XML file
 * of value elements. writeToXML saves them back in the same name-then-price attribute layout that
 * the reading constructor requires. ReqServers, MemoryCost, ServerHardwareCost and ReqStorage
 * derive sizes and hardware costs from a mailbox count. The three report methods add license,
 * storage, cluster, disaster-recovery and archive costs, fill string grids through fillRow and
 * hand them to HTMLReports for rendering. Every figure is computed when a report is built, so a
 * report reflects whatever prices are set at that moment.
 */
namespace Exchange_ROI_Tool
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Main class holds all data
    /// </summary>
    public class CostsData
    {
        /// <summary>
        /// Defaults that the parameterless constructor copies into the price properties. The
        /// XML-reading constructor does not use them.
        /// </summary>
        private const double DEF_Cost1GBRam = 100.0;
        private const double DEF_Cost1Server = 3500.0;
        private const double DEF_Cost1GBStorage = 3.50;
        private const double DEF_CostWindowsStandard = 700.0;
        private const double DEF_CostWindowsEnterprise = 2800.0;
        private const double DEF_CostExchangeStandard = 1000.0;
        private const double DEF_CostExchangeEnterprise = 3500.00;
        private const double DEF_CostCAL = 65.00;
        private const double DEF_Cost1GBSCSI = 2.50;
        private const double DEF_Cost1GBSATA = 1.00;
        private const double DEF_CostCloud = 5.00;

        // Price for 1GB of RAM
        private double m_Cost1GBRam;
        // Pric for 1 Server
        private double m_Cost1Server;
        // Price for 1GB of storage (used in 2003)
        private double m_Cost1GBStorage;
        // Price for Windows Server Standard license
        private double m_CostWindowsStandard;
        // Price for Windows Server Enterprise license
        private double m_CostWindowsEnterprise;
        // Price for Exchange Server Standard license
        private double m_CostExchangeStandard;
        // Price for Exchange Server Enterprise license
        private double m_CostExchangeEnterprise;
        // Price for Exchange Client License
        private double m_CostCAL;
        // Price for 1GB of storage with SCSI (used in 2007)
        private double m_Cost1GBSCSI;
        // Price for 1GB of storage with SATA (used in 2010)
        private double m_Cost1GBSATA;
        // Price for 1GB of storage with Cloud Exchange Solution
        private double m_CostCloud;

        /// <summary>
        /// Each price property can be read publicly but set only from this assembly or a derived
        /// class. The setters store the value with no range check, so a zero or negative price
        /// flows unchanged into every report.
        /// </summary>
        public double Cost1GBRam
        {
            get { return this.m_Cost1GBRam; }
            protected internal set { this.m_Cost1GBRam = value; }
        }

        public double Cost1Server
        {
            get { return this.m_Cost1Server; }
            protected internal set { this.m_Cost1Server = value; }
        }

        public double Cost1GBStorage
        {
            get { return this.m_Cost1GBStorage; }
            protected internal set { this.m_Cost1GBStorage = value; }
        }

        public double Cost1GBSCSI
        {
            get { return this.m_Cost1GBSCSI; }
            protected internal set { this.m_Cost1GBSCSI = value; }
        }

        public double Cost1GBSATA
        {
            get { return this.m_Cost1GBSATA; }
            protected internal set { this.m_Cost1GBSATA = value; }
        }

        public double CostWindowsStandard
        {
            get { return this.m_CostWindowsStandard; }
            protected internal set { this.m_CostWindowsStandard = value; }
        }

        public double CostWindowsEnterprise
        {
            get { return this.m_CostWindowsEnterprise; }
            protected internal set { this.m_CostWindowsEnterprise = value; }
        }

        public double CostExchangeStandard
        {
            get { return this.m_CostExchangeStandard; }
            protected internal set { this.m_CostExchangeStandard = value; }
        }

        public double CostExchangeEnterprise
        {
            get { return this.m_CostExchangeEnterprise; }
            protected internal set { this.m_CostExchangeEnterprise = value; }
        }

        public double CostCAL
        {
            get { return this.m_CostCAL; }
            protected internal set { this.m_CostCAL = value; }
        }

        public double CostCloud
        {
            get { return this.m_CostCloud; }
            protected internal set { this.m_CostCloud = value; }
        }

        /// <summary>
        /// Default Constructor
        /// Loads default data
        /// </summary>
        public CostsData()
        {
            // Loading default prices
            Cost1GBRam = DEF_Cost1GBRam;
            Cost1GBStorage = DEF_Cost1GBStorage;
            Cost1Server = DEF_Cost1Server;
            CostCAL = DEF_CostCAL;
            CostExchangeEnterprise = DEF_CostExchangeEnterprise;
            CostExchangeStandard = DEF_CostExchangeStandard;
            CostWindowsEnterprise = DEF_CostWindowsEnterprise;
            CostWindowsStandard = DEF_CostWindowsStandard;
            Cost1GBSCSI = DEF_Cost1GBSCSI;
            Cost1GBSATA = DEF_Cost1GBSATA;
            CostCloud = DEF_CostCloud;
        }

        /// <summary>
        /// Constructor that accepts XML files with prices
        /// </summary>
        /// <param name="filename">File name for XML</param>
        /// 
        public CostsData(String filename)
        {
            // The file is opened by path. Unlike the parameterless constructor, this one assigns
            // no defaults, so any price whose name does not appear in the file keeps the double
            // default of 0.
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(filename);
            // With a null resolver the reader does not fetch external resources, such as a DTD,
            // that the file may reference.
            reader.XmlResolver = null;
            String name, value;

            // Read visits every node, but only element nodes named "value" are handled. The root
            // element, comments and the declaration are skipped, and value elements are accepted
            // at any nesting depth.
            while (reader.Read())
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name.Equals("value"))
                {
                    if (reader.Name.Equals("value"))
                    {
                        // The attributes are read by position, so name must come first and price
                        // second. If an element has no attributes, MoveToNextAttribute leaves the
                        // reader on the element itself, whose Name is "value", and the check below
                        // throws XmlException.
                        reader.MoveToNextAttribute();
                        // Reading Attribute names
                        if (!reader.Name.Equals("name"))
                            throw new System.Xml.XmlException();

                        // The name attribute's text selects which price the following price
                        // attribute sets.
                        name = reader.Value;

                        // A missing second attribute, or one in the wrong order, leaves Name
                        // different from "price" and throws XmlException.
                        reader.MoveToNextAttribute();
                        // Reading Attribute for value
                        if (!reader.Name.Equals("price"))
                            throw new System.Xml.XmlException();

                        value = reader.Value;

                        switch (name)
                        {
                            case "Cost1GBRam":
                                Cost1GBRam = Convert.ToDouble(value);
                                break;
                            case "Cost1Server":
                                Cost1Server = Convert.ToDouble(value);
                                break;
                            case "Cost1GBStorage":
                                Cost1GBStorage = Convert.ToDouble(value);
                                break;
                            case "Cost1GBSCSI":
                                Cost1GBSCSI = Convert.ToDouble(value);
                                break;
                            case "Cost1GBSATA":
                                Cost1GBSATA = Convert.ToDouble(value);
                                break;
                            case "CostWindowsStandard":
                                CostWindowsStandard = Convert.ToDouble(value);
                                break;
                            case "CostWindowsEnterprise":
                                CostWindowsEnterprise = Convert.ToDouble(value);
                                break;
                            case "CostExchangeStandard":
                                CostExchangeStandard = Convert.ToDouble(value);
                                break;
                            case "CostExchangeEnterprise":
                                CostExchangeEnterprise = Convert.ToDouble(value);
                                break;
                            case "CostCAL":
                                CostCAL = Convert.ToDouble(value);
                                break;
                            case "CostCloud":
                                CostCloud = Convert.ToDouble(value);
                                break;
                        }
                    }
                    else
                        // Unknown tag
                        throw new System.Xml.XmlException();
                }
            }
                // Closes the reader and its file once the whole document has been read.
                reader.Close();
        }

        /// <summary>
        /// Writes one empty value element whose name attribute comes before its price attribute,
        /// the order the reading constructor checks for.
        /// </summary>
        private void writeElement(System.Xml.XmlTextWriter writer, string name, string value)
        {
            writer.WriteStartElement("value");
            writer.WriteAttributeString("name", name);
            writer.WriteAttributeString("price", value);
            writer.WriteEndElement();
        }

        public void writeToXML(string filename)
        {
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(filename, null);
            writer.WriteStartDocument();
            writer.WriteComment("XML file to hold all prices");
            // The root name is never checked when reading; only the child value elements matter.
            writer.WriteStartElement("values");

            // Writes all eleven prices, so a file produced here sets every property when it is
            // read back.
            writeElement(writer, "Cost1GBRam", Cost1GBRam.ToString());
            writeElement(writer, "Cost1Server", Cost1Server.ToString());
            writeElement(writer, "Cost1GBStorage", Cost1GBStorage.ToString());
            writeElement(writer, "Cost1GBSCSI", Cost1GBSCSI.ToString());
            writeElement(writer, "Cost1GBSATA", Cost1GBSATA.ToString());
            writeElement(writer, "CostWindowsStandard", CostWindowsStandard.ToString());
            writeElement(writer, "CostWindowsEnterprise", CostWindowsEnterprise.ToString());
            writeElement(writer, "CostExchangeStandard", CostExchangeStandard.ToString());
            writeElement(writer, "CostExchangeEnterprise", CostExchangeEnterprise.ToString());
            writeElement(writer, "CostCAL", CostCAL.ToString());
            writeElement(writer, "CostCloud", CostCloud.ToString());

            writer.WriteEndElement();

            writer.Close();
        }

        /// <summary>
        /// Function calculates number of required servers based on numnber of mailboxes
        /// </summary>
        public int ReqServers(String Type, int mailBoxes)
        {
           // The divisor is 800 mailboxes per server for "2003" and 5000 for "2007". Any other
           // string, "2010" included, uses 10000. Dividing as double and rounding up with
           // Math.Ceiling turns any remainder into a whole extra server. For example, 1000
           // mailboxes gives ceil(1.25) = 2 servers for "2003" and 1 server for "2007" and "2010";
           // 0 mailboxes gives 0 servers.
           return (int) Math.Ceiling((double) mailBoxes / (Type == "2003" ? 800 : Type == "2007" ? 5000 : 10000));

        }

        /// <summary>
        /// Count price for RAM based on number of servers and mailboxes
        /// Maintain most reliable data
        /// If Exchange 2003 Count 4GB per Server
        /// Else Count 4GB per Server + 5Mb Per Mailbox 
        /// </summary>
        public double MemoryCost(String Type, int mailBoxes)
        {
            // "2003" is charged 4 GB per server. Other types add 5 MB per mailbox, converted to GB
            // by dividing by 1024 and rounding up. Example for "2007" with 1000 mailboxes: 1
            // server × 4 + ceil(5000 / 1024 = 4.88) = 5, giving 9 GB × 100.0 = 900 at the default
            // price.
            if (Type == "2003")
                return ReqServers(Type, mailBoxes) * 4 * Cost1GBRam;
            else
                return (ReqServers(Type, mailBoxes) * 4 + Math.Ceiling(((double) mailBoxes * 5) / 1024)) * Cost1GBRam;

        }

        /// <summary>
        /// Count price for required servers based on given data
        /// </summary>
        public double ServerHardwareCost(String Type, int mailBoxes)
        {
            // Hardware cost is server count times Cost1Server plus the memory cost. With defaults,
            // "2007" and 1000 mailboxes gives 1 × 3500 + 900 = 4400.
            return ReqServers(Type, mailBoxes) * Cost1Server + MemoryCost(Type, mailBoxes);
        }

        /// <summary>
        /// Returns required storage based on number of mailboxes
        /// valid for Exchange 2007 and 2010
        /// not accurate for Exchange 2003
        /// </summary>
        public double ReqStorage(String Type, int mailBoxes, double maxMailBoxSize)
        {
            // Type is not used. The result is mailbox count times the size limit, for example 1000
            // × 2.0 = 2000, which the reports label as GB.
            return maxMailBoxSize * mailBoxes;
      
        }

        /// <summary>
        /// Copies args into one row of table, one value per column. args needs at least
        /// GetLength(1) entries or args[i] throws IndexOutOfRangeException; extra entries are
        /// ignored. row must be below GetLength(0).
        /// </summary>
        private void fillRow(string[,] table, int row, params string[] args)
        {
            for (int i = 0; i < table.GetLength(1); i++)
            {
                table[row, i] = args[i];
            }
        }

        /// <summary>
        /// Builds one five-column table comparing the three types side by side. Each cost row also
        /// adds its amounts to price1, price2 and price3, which become the Total row. cluster, DRP
        /// and Archive each add rows and costs. archiveSize is a per-mailbox figure and is only
        /// read when Archive is set.
        /// </summary>
        public string CreateReportOneTable(int mailBoxes, double maxMailBoxSize, bool cluster, bool DRP, bool Archive, double archiveSize)
        {
                StringBuilder sb = new StringBuilder();
            // Five widths, one for each column of articles: item, the three type columns and a
            // wider comments column.
            double[] colWidths = { 175, 175, 175, 175,350 };
            // 17 rows is more than the most this method fills: header, six base rows, three
            // cluster rows, DRP, archive and total, which makes 13. Unused rows stay null but
            // still receive colors below.
            String[,] articles = new string[17,5];
            int j = 0;
            // price1, price2 and price3 are the running totals for the 2003, 2007 and 2010
            // columns.
            double price1 = 0;
            double price2 = 0;
            double price3 = 0;

            // Server counts, memory costs and base storage for each type are computed once here.
            // ServerHardwareCost is recomputed wherever it is needed.
            int rs2003 = ReqServers("2003", mailBoxes);
            double rm2003 = MemoryCost("2003", mailBoxes);
            double rs2003size = ReqStorage("2003", mailBoxes, maxMailBoxSize);
            int rs2007 = ReqServers("2007", mailBoxes);
            double rm2007 = MemoryCost("2007", mailBoxes);
            double rs2007size = ReqStorage("2007", mailBoxes, maxMailBoxSize);
            int rs2010 = ReqServers("2010", mailBoxes);
            double rm2010 = MemoryCost("2010", mailBoxes);
            double rs2010size = ReqStorage("2010", mailBoxes, maxMailBoxSize);

            fillRow(articles, j++, "Item", "Exchange 2003", "Exchange 2007", "Exchange 2010", "Comments");
            // Adds the plural suffix: a count of 1 gives "1 Server", while 0 or 2 give "0 Servers"
            // or "2 Servers".
            String rs2003str = rs2003 + " Server" + (rs2003 == 1 ? "" : "s");
            String rs2007str = rs2007 + " Server" + (rs2007 == 1 ? "" : "s");
            String rs2010str = rs2010 + " Server" + (rs2010 == 1 ? "" : "s");

            // The DRP note is added only to the 2007 and 2010 cells, matching the later DRP row,
            // where the 2003 column is marked as not supported. "<br>" is there because cells are
            // rendered as HTML.
            if (DRP)
            {
                rs2007str = rs2007str + "<br> + " + rs2007 + " Server" + (rs2007 == 1 ? "" : "s") + " (DRP)";
                rs2010str = rs2010str + "<br> + " + rs2010 + " Server" + (rs2010 == 1 ? "" : "s") + " (DRP)";
            }
            if (cluster)
            {
                rs2003str = rs2003str + "<br> + " + rs2003 + " Server" + (rs2003 == 1 ? "" : "s") + " (Cluster)";
                // For 2007 the cluster text shows the doubled count plus two more servers. This
                // matches the 2 × Cost1Server and the (rs2007 + 1) × 2 licenses charged in the
                // cluster rows.
                rs2007str = rs2007str + "<br> + " + rs2007 + " Server" + (rs2007 == 1 ? "" : "s") + " + 2 (Cluster)";
                rs2010str = rs2010str + "<br> + " + rs2010 + " Server" + (rs2010 == 1 ? "" : "s") + " (Cluster)";
            }
            fillRow(articles, j++, "Number of Required Servers", rs2003str, rs2007str, rs2010str, "");
            fillRow(articles, j++, "Memory Cost", rm2003.ToString("#,0.00") + "$", rm2007.ToString("#,0.00") + "$", rm2010.ToString("#,0.00") + "$", "Required Servers * 4(GB) * Cost Per 1GB, +5MB Recommended Per Mailbox for Exchange 2007 & 2010");
            fillRow(articles, j++, "Server Hardware Cost", ServerHardwareCost("2003", mailBoxes).ToString("#,0.00") + "$", ServerHardwareCost("2007", mailBoxes).ToString("#,0.00") + "$", ServerHardwareCost("2010", mailBoxes).ToString("#,0.00") + "$", "Server Costs Include Memory Costs");
            // Base hardware enters each total once here. The cluster and DRP rows add further
            // hardware sets later.
            price1 += ServerHardwareCost("2003", mailBoxes);
            price2 += ServerHardwareCost("2007", mailBoxes);
            price3 += ServerHardwareCost("2010", mailBoxes);
            // The rst sizes are used only in the Required Storage row. The Storage Cost row and
            // the totals use the single-copy rs sizes and charge each extra copy in the cluster
            // and DRP rows instead. For example, a 2000 GB base with DRP and cluster shows 6000 GB
            // for 2007 and 2010 but 2000 GB for 2003.
            double rst2003size = rs2003size;
            double rst2007size = rs2007size;
            double rst2010size = rs2010size;

            if (DRP)
            {
                rst2007size += rs2007size;
                rst2010size += rs2010size;
            }
            if (cluster)
            {
                rst2007size += rs2007size;
                rst2010size += rs2010size;
            }
            string storageComment;
            // The comment text uses the same multiplier as the rst sizes: ×3 when both options are
            // set, ×2 when only one is.
            if (DRP && cluster)
            {
                storageComment = "Mailbox Size x Number of Mailboxes x 3 (DRP and Cluster) <br> Exchange 2003 Does Not Support Cluster or DRP";
            }
            else
                if (DRP)
            {
                storageComment = "Mailbox Size x Number of Mailboxes x 2 (DRP) <br> Exchange 2003 Does Not Support DRP";
            }
            else
                if (cluster)
            {
                storageComment = "Mailbox Size x Number of Mailboxes x 2 (Cluster) <br> Exchange 2003 Does Not Support Cluster";
            }
            else
            {
                storageComment = "Mailbox Size x Number of Mailboxes";
            }
            fillRow(articles, j++, "Required Storage", rst2003size.ToString("#,0.00") + " GB", rst2007size.ToString("#,0.00") + " GB", rst2010size.ToString("#,0.00") + " GB", storageComment);
            // Each type is priced per GB with its own property: Cost1GBStorage for 2003,
            // Cost1GBSCSI for 2007 and Cost1GBSATA for 2010. With defaults and 2000 GB this gives
            // 7,000.00$, 5,000.00$ and 2,000.00$.
            fillRow(articles, j++, "Storage Cost", (rs2003size * Cost1GBStorage).ToString("#,0.00") + "$", (rs2007size * Cost1GBSCSI).ToString("#,0.00") + "$", (rs2010size * Cost1GBSATA).ToString("#,0.00") + "$", "Required Storage x Cost 1GB Storage <br> Exchange 2003 - Supports Regular Storage Only <br> Exchange 2007 - Supports SCSI Storage <br> Exchange 2010 - Supports SATA Storage");
            price1 += rs2003size * Cost1GBStorage;
            price2 += rs2007size * Cost1GBSCSI;
            price3 += rs2010size * Cost1GBSATA;
            // Client licenses are charged per mailbox and are the same in all three columns, for
            // example 1000 × 65.00 = 65,000.00$.
            fillRow(articles, j++, "Client License Cost", (CostCAL * mailBoxes).ToString("#,0.00") + "$", (CostCAL * mailBoxes).ToString("#,0.00") + "$", (CostCAL * mailBoxes).ToString("#,0.00") + "$", "");
            price1 += CostCAL * mailBoxes;
            price2 += CostCAL * mailBoxes;
            price3 += CostCAL * mailBoxes;

            // Cluster pricing works per type. 2003 gets a second hardware set and no extra
            // storage. 2007 gets a second hardware set, two more servers with 4 GB each (8 ×
            // Cost1GBRam) and a second storage copy. 2010 gets a second hardware set and a second
            // storage copy.
            if (cluster)
            {
                fillRow(articles, j++, "Cluster Hardware Cost", ServerHardwareCost("2003", mailBoxes).ToString("#,0.00") + "$ <br><br> <span style=\"color:red\">Single Database Copy</span>", (ServerHardwareCost("2007", mailBoxes) + (2 * Cost1Server + 8 * Cost1GBRam) + rs2007size * Cost1GBSCSI).ToString("#,0.00") + "$", (ServerHardwareCost("2010", mailBoxes) + rs2010size * Cost1GBSATA).ToString("#,0.00") + "$", "Cluster Requires Doubling the Number of Required Servers (+2 for Exchange 2007) <br><br> NOTE: Exchange 2003 Supports Only 1 Database Instance (Single Point of Failure)");
                price1 += ServerHardwareCost("2003", mailBoxes);
                price2 += ServerHardwareCost("2007", mailBoxes) + (2 * Cost1Server + 8 * Cost1GBRam);
                price3 += ServerHardwareCost("2010", mailBoxes);
                // The second storage copy is added to the 2007 and 2010 totals here, separately
                // from the hardware amounts above.
                price2 += rs2007size * Cost1GBSCSI;
                price3 += rs2010size * Cost1GBSATA;
                // Enterprise licenses are counted for twice the server count. For 2007, rs2007 + 1
                // is used before doubling so that the two extra cluster servers are covered. For
                // example, rs2007 = 1 gives 4 × 2800 = 11,200.00$ at the default price.
                fillRow(articles, j++, "Costs for Windows Server Enterprise Licenses", (rs2003 * CostWindowsEnterprise * 2).ToString("#,0.00") + "$", ((rs2007 + 1) * CostWindowsEnterprise * 2).ToString("#,0.00") + "$", (rs2010 * CostWindowsEnterprise * 2).ToString("#,0.00") + "$", "Windows Server Enterprice License is Required for Each Server in Cluster");
                price1 += rs2003 * CostWindowsEnterprise * 2;
                price2 += (rs2007 + 1) * CostWindowsEnterprise * 2;
                price3 += rs2010 * CostWindowsEnterprise * 2;
                fillRow(articles, j++, "Costs for Microsoft Exchange Enterprise Licenses", (rs2003 * CostExchangeEnterprise * 2).ToString("#,0.00") + "$", ((rs2007 + 1) * CostExchangeEnterprise * 2).ToString("#,0.00") + "$", (rs2010 * CostExchangeEnterprise * 2).ToString("#,0.00") + "$", "Microsoft Exchange Server Enterprice License is Required for Each Server in Cluster");
                price1 += rs2003 * CostExchangeEnterprise * 2;
                price2 += (rs2007 + 1) * CostExchangeEnterprise * 2;
                price3 += rs2010 * CostExchangeEnterprise * 2;
            }
            else
            {
                // Without a cluster, each required server is charged one CostWindowsStandard
                // license in every column.
                fillRow(articles, j++, "Costs for Windows Server Standard Licenses", (rs2003 * CostWindowsStandard).ToString("#,0.00") + "$", (rs2007 * CostWindowsStandard).ToString("#,0.00") + "$", (rs2010 * CostWindowsStandard).ToString("#,0.00") + "$", "Windows Server Standard License is Required for each Server");
                price1 += rs2003 * CostWindowsStandard;
                price2 += rs2007 * CostWindowsStandard;
                price3 += rs2010 * CostWindowsStandard;

                // The server-product license is chosen from total mailbox storage. Only a product
                // of mailBoxes × maxMailBoxSize strictly above 75.0 selects CostExchangeEnterprise
                // for all three columns; anything else selects CostExchangeStandard. For example,
                // 50 × 1.5 = 75.0 stays Standard, while 51 × 1.5 = 76.5 switches to Enterprise.
                if (mailBoxes * maxMailBoxSize > 75.0)
                {
                    fillRow(articles, j++, "Costs for Microsoft Exchange Enterprise Licenses", (rs2003 * CostExchangeEnterprise).ToString("#,0.00") + "$", (rs2007 * CostExchangeEnterprise).ToString("#,0.00") + "$", (rs2010 * CostExchangeEnterprise).ToString("#,0.00") + "$", "Microsoft Exchange Server Enterprise License is required because total mailboxes size is greater than 75GB.");
                    price1 += rs2003 * CostExchangeEnterprise;
                    price2 += rs2007 * CostExchangeEnterprise;
                    price3 += rs2010 * CostExchangeEnterprise;

                }
                else 
                {
                    fillRow(articles, j++, "Costs for Microsoft Exchange Standard Licenses", (rs2003 * CostExchangeStandard).ToString("#,0.00") + "$", (rs2007 * CostExchangeStandard).ToString("#,0.00") + "$", (rs2010 * CostExchangeStandard).ToString("#,0.00") + "$", "Microsoft Exchange Server Standard License is Required for Each Server");
                    price1 += rs2003 * CostExchangeStandard;
                    price2 += rs2007 * CostExchangeStandard;
                    price3 += rs2010 * CostExchangeStandard;
                }

            }
            // The DRP row adds one more hardware set and one storage copy for 2007 and 2010.
            // price1 is not changed, so the 2003 total leaves DRP out.
            if (DRP)
            {
                fillRow(articles, j++, "Disaster Recovery Site Costs", "<br><span style=\"color:red\">Not Supported</span>", (ServerHardwareCost("2007", mailBoxes) + rs2007size * Cost1GBSCSI).ToString("#,0.00") + "$", (ServerHardwareCost("2010", mailBoxes) + rs2010size * Cost1GBSATA).ToString("#,0.00") + "$", "Doubles the Server Hardware and Storage Costs <br><br> NOTE: Exchange 2003 Does NOT Support DRP");
                price2 += ServerHardwareCost("2007", mailBoxes);
                price3 += ServerHardwareCost("2010", mailBoxes);
                price2 += rs2007size * Cost1GBSCSI;
                price3 += rs2010size * Cost1GBSATA;
            }
            // For 2003 and 2007 the archive estimate is 50 per mailbox plus archive storage at the
            // Cost1GBSATA rate; 2010 is charged the storage only. Example with 100 mailboxes,
            // archiveSize 2.0 and Cost1GBSATA 1.00: 5,200.00$ against 200.00$.
            if (Archive)
            {
                fillRow(articles, j++, "Mailbox Archive", "<span style=\"color:red\">Supported by third party only.</span><br> Estimated price: " + (50 * mailBoxes + mailBoxes * archiveSize * Cost1GBSATA).ToString("#,0.00") + "$<br>50$ per mailbox + Storage costs", "<span style=\"color:red\">Supported by third party only.</span><br> Estimated price: " + (50 * mailBoxes + mailBoxes * archiveSize * Cost1GBSATA).ToString("#,0.00") + "$<br>50$ per mailbox + Storage costs", (mailBoxes * archiveSize * Cost1GBSATA).ToString("#,0.00") + "$", "");
                price1 += 50 * mailBoxes + mailBoxes * archiveSize * Cost1GBSATA;
                price2 += 50 * mailBoxes + mailBoxes * archiveSize * Cost1GBSATA;
                price3 += mailBoxes * archiveSize * Cost1GBSATA;
            }
             // Total is filled last, after all optional rows, so it includes every amount added to
             // the three running totals above. "#,0.00" gives two decimals with group separators,
             // for example 12345.6 becomes 12,345.60 under a culture that groups with commas.
             fillRow(articles, j++, "Total", price1.ToString("#,0.00") + "$", price2.ToString("#,0.00") + "$", price3.ToString("#,0.00") + "$", "");

            // Background grid shaped like articles. Column 3, the 2010 column, uses its own pair
            // of values and the other columns share another pair, each alternating on
            // HTMLReports.IsEven(row). The grid covers all 17 rows, including unfilled ones.
            String[,] bgColors = new string[articles.GetLength(0), articles.GetLength(1)];
            for (int i = 0; i < articles.GetLength(0); i++)
            {
                for (int k = 0; k < articles.GetLength(1); k++)
                {
                    if (k == 3)
                    {
                        if (HTMLReports.IsEven(i))
                        {
                            bgColors[i, k] = "#FDE9D9";
                        }
                        else
                        {
                            bgColors[i, k] = "#FBCAA2";
                        }
                    }
                    else
                    {
                        if (HTMLReports.IsEven(i))
                        {
                            bgColors[i, k] = "#FFFFFF";
                        }
                        else
                        {
                            bgColors[i, k] = "#D3DFEE";
                        }
                    }
                }
            }
            // Text color grid shaped like articles. Every branch assigns the same value, so all
            // cells get one text color.
            String[,] textColors = new string[articles.GetLength(0), articles.GetLength(1)];
            for (int i = 0; i < articles.GetLength(0); i++)
            {
                for (int k = 0; k < articles.GetLength(1); k++)
                {
                    if (k == 3)
                    {
                        if (HTMLReports.IsEven(i))
                        {
                            textColors[i, k] = "#365F91";
                        }
                        else
                        {
                            textColors[i, k] = "#365F91";
                        }
                    }
                    else
                    {
                        if (HTMLReports.IsEven(i))
                        {
                            textColors[i, k] = "#365F91";
                        }
                        else
                        {
                            textColors[i, k] = "#365F91";
                        }
                    }
                }
            }
                // CreateHTMLTable receives the cell grid, the widths and both color grids. The
                // builder holds only this one table.
                sb.Append(HTMLReports.CreateHTMLTable(articles, colWidths, textColors, bgColors));
        return sb.ToString();
        }

        /// <summary>
        /// Builds a small table for mailBoxes at CloudCost per mailbox, for one month and for 36
        /// months. The rate comes from the caller; the CostCloud property is not read here.
        /// </summary>
        public string CreateCloudReport(int mailBoxes, double CloudCost)
        {
            StringBuilder sb = new StringBuilder();

            // Four widths for the four columns; the last one is 0.
            double[] colWidths = { 100, 200, 200, 0 };

            int pos = 0;
            // Four rows for three filled ones (header, one month, 36 months), so the last row
            // stays null.
            String[,] articles = new string[4, 4];

            fillRow(articles, pos++, "Period", "Number of Mailboxes", "Cost Per Mailbox", "Total Cost");
            // CloudCost is printed with plain ToString() while the total uses "#,0.00". For
            // example, 200 mailboxes at 5.00 shows "5" and 1,000.00$.
            fillRow(articles, pos++, "One Month",mailBoxes.ToString(), CloudCost.ToString(), (mailBoxes * CloudCost).ToString("#,0.00") + "$");
            // The 36-month line multiplies the monthly total, for example 200 × 5.00 × 36 =
            // 36,000.00$.
            fillRow(articles, pos++, "36 Months", mailBoxes.ToString(), CloudCost.ToString(), (mailBoxes * CloudCost * 36).ToString("#,0.00") + "$");

            // Uses the same coloring scheme as CreateReportOneTable; here column 3 is the Total
            // Cost column.
            String[,] bgColors = new string[articles.GetLength(0), articles.GetLength(1)];
            for (int i = 0; i < articles.GetLength(0); i++)
            {
                for (int k = 0; k < articles.GetLength(1); k++)
                {
                    if (k == 3)
                    {
                        if (HTMLReports.IsEven(i))
                        {
                            bgColors[i, k] = "#FDE9D9";
                        }
                        else
                        {
                            bgColors[i, k] = "#FBCAA2";
                        }
                    }
                    else
                    {
                        if (HTMLReports.IsEven(i))
                        {
                            bgColors[i, k] = "#FFFFFF";
                        }
                        else
                        {
                            bgColors[i, k] = "#D3DFEE";
                        }
                    }
                }
            }
            String[,] textColors = new string[articles.GetLength(0), articles.GetLength(1)];
            for (int i = 0; i < articles.GetLength(0); i++)
            {
                for (int k = 0; k < articles.GetLength(1); k++)
                {
                    if (k == 3)
                    {
                        if (HTMLReports.IsEven(i))
                        {
                            textColors[i, k] = "#365F91";
                        }
                        else
                        {
                            textColors[i, k] = "#365F91";
                        }
                    }
                    else
                    {
                        if (HTMLReports.IsEven(i))
                        {
                            textColors[i, k] = "#365F91";
                        }
                        else
                        {
                            textColors[i, k] = "#365F91";
                        }
                    }
                }
            }
            sb.Append(HTMLReports.CreateHTMLTable(articles, colWidths, textColors, bgColors));
            sb.Append("\r\n");
            // A footnote line is appended after the table, separated from it by a line break.
            sb.Append(HTMLReports.CreateLine("<span style=\"color:black\">* CAL Costs Are Included In Total Cost</span>", "Arial", 12));
            return sb.ToString();

        }
        /// <summary>
        /// Single-type report: a heading line followed by a three-column table for Type, with costs
        /// summed into price. Unlike CreateReportOneTable, DRP here doubles everything accumulated
        /// up to that point, and a cluster adds no storage copy.
        /// </summary>
        public String CreateReport(String Type, int mailBoxes, double maxMailBoxSize, bool cluster, bool DRP, bool Narrow)
        {
            StringBuilder sb = new StringBuilder();
            double[] colWidths;
            // Narrow picks the smaller width set. Both sets have three entries, one for each
            // column of articles.
            if (Narrow)
            {
                colWidths = new double[] { 175, 110, 175 };
            }
            else
            {
                colWidths = new double[] { 350, 220, 400 };
            }

            // Adds number for "|" * 11 for table borders
            double totallen = colWidths.Length * 11;
            // totallen is the sum of the widths plus 11 per column, and it is passed as the
            // heading width. Narrow gives 460 + 33 = 493; wide gives 970 + 33 = 1003.
            for (int k = 0; k < colWidths.Length; k++)
                totallen += colWidths[k];
            // Creating main label that displays ROI for the Exchange MS
            sb.Append(HTMLReports.HighlightLine("<span style='font-size:16.0pt;mso-fareast-font-family:\"Times New Roman\"'>EXCHANGE " + Type + " COSTS REPORT</span>", "E9DA72", "365F91", totallen));

            // 15 rows is room for the most filled here: header, six base rows, three cluster rows,
            // DRP and total, which makes 12. Unused rows stay null.
            String[,] articles = new string[15, 3];
            int i = 0;
            double price = 0, storageCost;
            // The three base figures are computed once for Type. An unrecognized Type is sized
            // like "2010" by ReqServers and MemoryCost.
            int reqservers = ReqServers(Type, mailBoxes);
            double reqmemory = MemoryCost(Type, mailBoxes);
            double reqstorage = ReqStorage(Type, mailBoxes, maxMailBoxSize);
            fillRow(articles, i++, "Item", "Details", "Comments");
            fillRow(articles, i++, "Number of Required Servers", reqservers + " Server" + (reqservers == 1 ? "" : "s"), "");
            // The memory comment includes the 5 MB per mailbox term for every type except "2003",
            // matching MemoryCost. "2003" gets two line breaks instead.
            fillRow(articles, i++, "Memory Cost", reqmemory.ToString("#,0.00") + "$", reqservers + " Server" + (reqservers == 1 ? "" : "s") + " x 4(GB) x Cost Per 1GB" + (Type == "2003" ? "<br><br>" : " + 5MB recommended per mailbox"));
            fillRow(articles, i++, "Server Hardware Cost", ServerHardwareCost(Type, mailBoxes).ToString("#,0.00") + "$", "Server costs include memory costs");
            price += ServerHardwareCost(Type, mailBoxes);
            fillRow(articles, i++, "Required Storage", reqstorage.ToString("#,0.00") + " GB", "Mailbox Size x Number of Mailboxes");
            // The price per GB follows the type: "2003" uses Cost1GBStorage, "2007" uses
            // Cost1GBSCSI, and any other string uses Cost1GBSATA.
            if (Type == "2003")
                storageCost = reqstorage * Cost1GBStorage;
            else
                if (Type == "2007")
                    storageCost = reqstorage * Cost1GBSCSI;
                else
                    storageCost = reqstorage * Cost1GBSATA;
            fillRow(articles, i++, "Storage Cost", storageCost.ToString("#,0.00") + "$", "Required Storage x Cost 1GB Storage <br> " + (Type == "2003" ? "Exchange 2003 - Supports Regular Storage Only" : Type == "2007" ? "Exchange 2007 - Supports SCSI Storage" : "Exchange 2010 - Supports SATA Storage"));
            price += storageCost;
            fillRow(articles, i++, "Client License Cost", (CostCAL * mailBoxes).ToString("#,0.00") + "$", "");
            price += CostCAL * mailBoxes;
            // A cluster adds a second hardware set and Enterprise licenses for twice the server
            // count, replacing the Standard license rows of the else branch.
            if (cluster)
            {
                if (Type == "2007")
                {
                    // For "2007" the cluster also adds two servers with 4 GB each (2 × Cost1Server
                    // + 8 × Cost1GBRam), and licenses cover (reqservers + 1) × 2 servers. With
                    // reqservers = 1 the comment reads 3 additional servers and the licenses cover
                    // 4.
                    fillRow(articles, i++, "Cluster Hardware Cost", (ServerHardwareCost(Type, mailBoxes) + (2 * Cost1Server + 8 * Cost1GBRam)).ToString("#,0.00") + "$", " Cluster requires " + (reqservers + 2) + " additional Servers");
                    price += ServerHardwareCost(Type, mailBoxes) + (2 * Cost1Server + 8 * Cost1GBRam);
                    fillRow(articles, i++, "Costs for Windows Server Enterprise Licenses", ((reqservers + 1) * CostWindowsEnterprise * 2).ToString("#,0.00") + "$", "License for " + (reqservers * 2 + 2) + " Servers. Enterprise License is required because of cluster.");
                    price += (reqservers + 1) * CostWindowsEnterprise * 2;
                    fillRow(articles, i++, "Costs for Microsoft Exchange Enterprise Licenses", ((reqservers + 1) * CostExchangeEnterprise * 2).ToString("#,0.00") + "$", "License for " + (reqservers * 2 + 2) + " Servers. Enterprise License is required because of cluster.");
                    price += (reqservers + 1) * CostExchangeEnterprise * 2;
                }
                else
                {
                    // Other types add exactly reqservers extra servers, so reqservers = 2 gives 4
                    // licenses of each kind.
                    fillRow(articles, i++, "Cluster Hardware Cost", (ServerHardwareCost(Type, mailBoxes)).ToString("#,0.00") + "$", " Cluster requires " + (reqservers) + " additional Server" + (reqservers == 1 ? "" : "s"));
                    price += ServerHardwareCost(Type, mailBoxes);
                    fillRow(articles, i++, "Costs for Windows Server Enterprise Licenses", (reqservers * CostWindowsEnterprise * 2).ToString("#,0.00") + "$", "License for " + (reqservers * 2) + " Servers. Enterprise License is required because of cluster.");
                    price += reqservers * CostWindowsEnterprise * 2;
                    fillRow(articles, i++, "Costs for Microsoft Exchange Enterprise Licenses", (reqservers * CostExchangeEnterprise * 2).ToString("#,0.00") + "$", "License for " + (reqservers * 2) + " Servers. Enterprise License is required because of cluster.");
                    price += reqservers * CostExchangeEnterprise * 2;
                }
            }
            else
            {
                // Without a cluster, each required server is charged one CostWindowsStandard
                // license.
                fillRow(articles, i++, "Costs for Windows Server Standard Licenses", (reqservers * CostWindowsStandard).ToString("#,0.00") + "$", "License for " + reqservers + " Server" + (reqservers == 1 ? "." : "s."));
                price += reqservers * CostWindowsStandard;
                // The same rule as in the comparison table: a total strictly above 75.0 selects
                // Enterprise, and anything else selects Standard.
                if (mailBoxes * maxMailBoxSize > 75.0)
                {
                    fillRow(articles, i++, "Costs for Microsoft Exchange Enterprise Licenses", (reqservers * CostExchangeEnterprise).ToString("#,0.00") + "$", "License for " + reqservers + " Server" + (reqservers == 1 ? "." : "s.") + " Enterprise License is required because total mailboxes size is greater than 75GB.");
                    price += reqservers * CostExchangeEnterprise;
                }
                else
                {
                    fillRow(articles, i++, "Costs for Microsoft Exchange Standard Licenses", (reqservers * CostExchangeStandard).ToString("#,0.00") + "$", "License for " + reqservers + " Server" + (reqservers == 1 ? "." : "s."));
                    price += reqservers * CostExchangeStandard;
                }
            }
            // The else belongs to the inner type test, so nothing happens when DRP is false. For
            // "2003" a 0.00$ row is added and price is left unchanged.
            if (DRP)
                if (Type == "2003")
                    fillRow(articles, i++, "Disaster Recovery Site Costs", "0.00$", "NOTE: Exchange 2003 Does NOT Support DRP");
                else
                {
                    // The row shows the running price, which already includes storage and client
                    // licenses, and then price doubles. For example, 80,000.00 before DRP shows
                    // 80,000.00$ in this row and 160,000.00$ as the Total.
                    fillRow(articles, i++, "Disaster Recovery Site Costs", (price).ToString("#,0.00") + "$", "Doubles the Costs for the Microsoft Exchange Enviroment");
                    price *= 2;
                }

            // Total is the last row filled, so it reflects the DRP doubling when DRP applies.
            fillRow(articles, i++, "Total", price.ToString("#,0.00") + "$", "");

            // Uses the CreateHTMLTable overload that takes no color grids, appending the table
            // after the heading line.
            sb.Append(HTMLReports.CreateHTMLTable(articles, colWidths));
            // Return string of what you have created.
            return sb.ToString();
        }
    }
}

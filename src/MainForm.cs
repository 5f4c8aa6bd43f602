namespace Exchange_ROI_Tool
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Main window: takes the inputs, writes the reports to files
    /// and loads or saves the price list
    /// </summary>
    public class MainForm : Form
    {
        // Prices in use
        private CostsData m_CostsData = new CostsData();
        private NumericUpDown m_MailBoxes;
        private NumericUpDown m_MaxMailBoxSize;
        private NumericUpDown m_ArchiveSize;
        private CheckBox m_Cluster;
        private CheckBox m_DRP;
        private CheckBox m_Archive;
        private CheckBox m_Narrow;
        // Top of the next control
        private int m_Top = 10;

        public MainForm()
        {
            Text = "Exchange ROI Tool";
            m_MailBoxes = Place(new NumericUpDown { Maximum = 10000000 }, "Number of Mailboxes");
            m_MaxMailBoxSize = Place(new NumericUpDown { Maximum = 100000, DecimalPlaces = 2 }, "Max Mailbox Size (GB)");
            m_ArchiveSize = Place(new NumericUpDown { Maximum = 100000, DecimalPlaces = 2 }, "Archive Size (GB)");
            m_Cluster = Place(new CheckBox { Text = "Cluster" }, null);
            m_DRP = Place(new CheckBox { Text = "DRP" }, null);
            m_Archive = Place(new CheckBox { Text = "Archive" }, null);
            m_Narrow = Place(new CheckBox { Text = "Narrow" }, null);

            // Since C# 5 each pass of foreach gets its own copy of type, so each button's handler
            // keeps the version it was made for.
            foreach (String type in new String[] { "2003", "2007", "2010" })
            {
                // The inputs are read when the button is clicked, not when it is made, so a report
                // always uses the values on screen at that moment.
                Place(new Button { Text = "Exchange " + type + " Report" }, null).Click += (sender, e) =>
                    SaveReport(m_CostsData.CreateReport(type, (int) m_MailBoxes.Value, (double) m_MaxMailBoxSize.Value, m_Cluster.Checked, m_DRP.Checked, m_Narrow.Checked));
            }
            // Only this report takes the Archive box and the archive size; the per-version reports
            // take Narrow instead.
            Place(new Button { Text = "Compare 2003, 2007 and 2010" }, null).Click += (sender, e) =>
                SaveReport(m_CostsData.CreateReportOneTable((int) m_MailBoxes.Value, (double) m_MaxMailBoxSize.Value, m_Cluster.Checked, m_DRP.Checked, m_Archive.Checked, (double) m_ArchiveSize.Value));
            // m_CostsData is read at click time, so prices loaded later apply to reports made
            // after the load.
            Place(new Button { Text = "Cloud Report" }, null).Click += (sender, e) =>
                SaveReport(m_CostsData.CreateCloudReport((int) m_MailBoxes.Value, m_CostsData.CostCloud));
            Place(new Button { Text = "Load Prices" }, null).Click += LoadPrices;
            Place(new Button { Text = "Save Prices" }, null).Click += SavePrices;

            // m_Top now sits 30 below the top of the last control, leaving the window a bottom
            // margin; with 14 rows it is 10 + 14 × 30 = 430.
            ClientSize = new System.Drawing.Size(330, m_Top);
        }

        /// <summary>
        /// Places a control below the last one, with its label on the left where one is given
        /// </summary>
        private T Place<T>(T control, String label) where T : Control
        {
            if (label != null)
            {
                // The label sits 3 lower so its text lines up with the text in the control beside
                // it.
                Controls.Add(new Label { Text = label, Left = 10, Top = m_Top + 3, Width = 180 });
            }
            // Both layouts end 320 from the left (200 + 120 or 10 + 310), leaving a 10 margin in
            // the 330 wide window.
            control.Left = label == null ? 10 : 200;
            control.Top = m_Top;
            control.Width = label == null ? 310 : 120;
            Controls.Add(control);
            // Rows are 30 apart in the order Place is called, so the call order sets the order on
            // screen.
            m_Top += 30;
            return control;
        }

        /// <summary>
        /// Asks for a file name and writes the report there
        /// </summary>
        private void SaveReport(String html)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "HTML files (*.html)|*.html" })
            {
                // Cancelling the dialog writes nothing.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllText(dialog.FileName, html);
            }
        }

        /// <summary>
        /// Replaces the prices in use with those of an XML file;
        /// a file the loader rejects is reported and the prices stay
        /// </summary>
        private void LoadPrices(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "XML files (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // m_CostsData is replaced only if the constructor returns, so a rejected file
                    // leaves the old prices in use.
                    m_CostsData = new CostsData(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Prices not loaded: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Saves the prices in use to an XML file
        /// </summary>
        private void SavePrices(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "XML files (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    m_CostsData.writeToXML(dialog.FileName);
            }
        }
    }
}

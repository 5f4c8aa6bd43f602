/*
 * Builds the main window the way Main does and reads its top-level controls to check the title and
 * the job buttons.
 */
namespace Exchange_ROI_Tool.Tests
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// The start: the main window that Main runs, with a button for each job
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void MainWindowOffersTheJobs()
        {
            using (MainForm form = new MainForm())
            {
                List<string> buttons = new List<string>();
                foreach (Control control in form.Controls)
                {
                    if (control is Button)
                        buttons.Add(control.Text);
                }

                Assert.Equal("Exchange ROI Tool", form.Text);
                // Order matters: it follows the order of the Place calls in the constructor,
                // report buttons first and the price-file buttons last.
                Assert.Equal(new[] { "Exchange 2003 Report", "Exchange 2007 Report", "Exchange 2010 Report", "Compare 2003, 2007 and 2010", "Cloud Report", "Load Prices", "Save Prices" }, buttons);
            }
        }
    }
}

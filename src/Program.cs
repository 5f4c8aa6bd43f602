namespace Exchange_ROI_Tool
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Program start
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the main window
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // This must come before the first control is made, so the window takes the visual
            // styles.
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}

/*
 * Shows an About dialog whose version label is filled from the assembly version once
 * InitializeComponent has created it; OK closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace FileJsonParser.App
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public partial class Form_About : Form
    {
        public Form_About()
        {
            InitializeComponent();

            lblVersion.Text = "Version " + typeof(Form_About).Assembly.GetName().Version.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

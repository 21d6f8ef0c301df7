using System;
using System.Windows.Forms;
using GaldeNix.ImportManager.Studio.Properties;

namespace GaldeNix.ImportManager.Studio
{
    /// <summary>
    /// Edits the CRM URL and the SQL server and catalog. OK saves them and returns OK; Cancel
    /// leaves the settings as they were.
    /// </summary>
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the SettingsForm class
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            this.CrmUrlTextBox.Text = Settings.Default.CrmUrl;
            this.SqlServerTextBox.Text = Settings.Default.SqlServer;
            this.SqlCatalogTextBox.Text = Settings.Default.SqlCatalog;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Settings.Default.CrmUrl = this.CrmUrlTextBox.Text.Trim();
            Settings.Default.SqlServer = this.SqlServerTextBox.Text.Trim();
            Settings.Default.SqlCatalog = this.SqlCatalogTextBox.Text.Trim();
            Settings.Default.Save();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelSettingsButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

namespace GaldeNix.ImportManager.Studio.Wizards
{
    using System;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;

    /// <summary>
    /// The second step of the new import rule wizard: shows the control of the rule's datasource
    /// plugin, with which users set where the rows come from.
    /// </summary>
    public partial class ConfigurePluginWizard : Form
    {
        // The rule being created
        private ImportRule _NewRule;

        /// <summary>
        /// Initializes a new instance of the ConfigurePluginWizard class
        /// </summary>
        public ConfigurePluginWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the new import rule. Setting it shows the WindowsUI of the rule's plugin,
        /// which the plugin gave the rule's PluginSettings to edit.
        /// </summary>
        public ImportRule NewRule
        {
            get { return _NewRule; }
            set
            {
                if (_NewRule != value)
                {
                    _NewRule = value;
                    value.Plugin.WindowsUI.Dock = DockStyle.Fill;
                    PluginGroupBox.Controls.Add(value.Plugin.WindowsUI);
                    OnNewRuleChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler NewRuleChanged;
        protected virtual void OnNewRuleChanged(EventArgs e)
        {
            if (null != NewRuleChanged)
                NewRuleChanged(this, e);
        }

        /// <summary>
        /// Validates the plugin's control, so an edit still in progress reaches the settings, and
        /// closes the wizard with OK.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void FinishButton_Click(object sender, EventArgs e)
        {
            ValidateChildren();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Sets the dialogresult to Cancel and closes the wizard.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void CancelWizardButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

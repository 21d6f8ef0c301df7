namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;

    /// <summary>
    /// Provides a pane showing the data-source plug-in of an import rule, with the plug-in's own
    /// control to change its settings.
    /// </summary>
    public partial class PluginPane : UserControl, ISettingsPane
    {
        private ImportRuleSet _RuleSet;
        private ImportRule _Rule;

        /// <summary>
        /// Initializes a new instance of the PluginPane class
        /// </summary>
        public PluginPane()
        {
            InitializeComponent();
        }

        #region RuleSet
        public ImportRuleSet RuleSet
        {
            get { return _RuleSet; }
            set
            {
                if (_RuleSet != value)
                {
                    _RuleSet = value;
                    OnRuleSetChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler RuleSetChanged;
        protected virtual void OnRuleSetChanged(EventArgs e)
        {
            if (null != RuleSetChanged)
                RuleSetChanged(this, e);
        }
        #endregion

        #region Rule
        /// <summary>
        /// Gets or sets the rule. Setting it binds the labels to the rule's plug-in and shows the
        /// plug-in's WindowsUI, which edits the rule's PluginSettings. A rule whose plug-in
        /// could not be loaded shows nothing.
        /// </summary>
        public ImportRule Rule
        {
            get { return _Rule; }
            set
            {
                if (_Rule != value)
                {
                    _Rule = value;
                    if (value.Plugin != null)
                    {
                        PluginNameLabel.DataBindings.Add("Text", value.Plugin, "Name");
                        PluginVersionLabel.DataBindings.Add("Text", value.Plugin, "Version");
                        PluginCompanyLabel.DataBindings.Add("Text", value.Plugin, "Company");
                        PluginWebsiteLinkLabel.DataBindings.Add("Text", value.Plugin, "Website");
                        PluginDescriptionLabel.DataBindings.Add("Text", value.Plugin, "Description");
                        if (value.Plugin.WindowsUI != null)
                        {
                            value.Plugin.WindowsUI.Dock = DockStyle.Fill;
                            SettingsGroupBox.Controls.Add(value.Plugin.WindowsUI);
                        }
                    }
                    OnRuleChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler RuleChanged;
        protected virtual void OnRuleChanged(EventArgs e)
        {
            if (null != RuleChanged)
                RuleChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Opens the website of the plugin
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void PluginWebsiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(((LinkLabel)sender).Text);
        }
    }
}

namespace GaldeNix.ImportManager.Plugins.TextFile
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Lets the user choose the text file, its delimiter and whether the first row names the
    /// columns. Every change is written straight into the plug-in's ConfigSettings.
    /// </summary>
    public partial class TextFileSettingsControl : UserControl
    {
        private TextFilePlugin _Plugin;

        /// <summary>
        /// Initializes a new instance of the TextFileSettingsControl class
        /// </summary>
        public TextFileSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the plug-in's settings, and writes them back so defaults are kept as well.
        /// </summary>
        /// <param name="Plugin">The plug-in whose ConfigSettings the control edits</param>
        public TextFileSettingsControl(TextFilePlugin Plugin)
            : this()
        {
            FileNameTextBox.Text = Plugin.Setting(TextFilePlugin.FileNameSetting, "");
            DelimiterComboBox.Text = Plugin.Setting(TextFilePlugin.DelimiterSetting, ";");
            FirstRowHeadersCheckBox.Checked = bool.Parse(Plugin.Setting(TextFilePlugin.FirstRowHeadersSetting, bool.TrueString));
            _Plugin = Plugin;
            Setting_Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lets the user pick the text file
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = FileNameTextBox.Text;
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                FileNameTextBox.Text = openFileDialog1.FileName;
        }

        /// <summary>
        /// Writes the three settings into the plug-in's ConfigSettings
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void Setting_Changed(object sender, EventArgs e)
        {
            if (_Plugin == null)
                return;

            _Plugin.ConfigSettings[TextFilePlugin.FileNameSetting] = FileNameTextBox.Text;
            _Plugin.ConfigSettings[TextFilePlugin.DelimiterSetting] = DelimiterComboBox.Text;
            _Plugin.ConfigSettings[TextFilePlugin.FirstRowHeadersSetting] = FirstRowHeadersCheckBox.Checked.ToString();
        }
    }
}

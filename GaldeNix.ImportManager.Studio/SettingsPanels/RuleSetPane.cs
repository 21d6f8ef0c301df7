namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;

    /// <summary>
    /// Provides a pane with which users edit the name of the rule set.
    /// </summary>
    public partial class RuleSetPane : UserControl, ISettingsPane
    {
        private ImportRuleSet _RuleSet;

        /// <summary>
        /// Initializes a new instance of the RuleSetPane class
        /// </summary>
        public RuleSetPane()
        {
            InitializeComponent();
        }

        #region RuleSet
        /// <summary>
        /// Gets or sets the rule set. Setting it binds the name box to the rule set's Name, so an
        /// edit reaches the rule set, and ChildForm's caption with it, as it is typed.
        /// </summary>
        public ImportRuleSet RuleSet
        {
            get { return _RuleSet; }
            set
            {
                if (_RuleSet != value)
                {
                    _RuleSet = value;
                    NameTextBox.DataBindings.Clear();
                    if (value != null)
                        NameTextBox.DataBindings.Add("Text", value, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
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
    }
}

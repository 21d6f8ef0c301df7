namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;

    /// <summary>
    /// Provides a pane showing the entity of an import rule, with which users choose what the
    /// import does when matches are found or not, and on lookup, picklist and property errors.
    /// </summary>
    public partial class RulePane : UserControl, ISettingsPane
    {
        private ImportRuleSet _RuleSet;
        private ImportRule _Rule;

        /// <summary>
        /// Initializes a new instance of the RulePane class
        /// </summary>
        public RulePane()
        {
            InitializeComponent();
            // Each conflict setting picks one value of its enum; the boxes list the enum's names.
            foreach (ComboBox cb in new ComboBox[] { OneMatchComboBox, TwoOrMoreMatchesComboBox, NoMatchesComboBox })
                SetItems(cb, typeof(MatchAction));
            foreach (ComboBox cb in new ComboBox[] { LookupErrorComboBox, PicklistErrorComboBox, PropertyErrorComboBox })
                SetItems(cb, typeof(LookupErrorAction));
        }

        /// <summary>
        /// Lists the values of an enum in a combo box whose SelectedValue is the value itself.
        /// </summary>
        private static void SetItems(ComboBox ComboBox, Type EnumType)
        {
            List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();
            foreach (object value in Enum.GetValues(EnumType))
                items.Add(new KeyValuePair<string, object>(value.ToString(), value));
            ComboBox.DisplayMember = "Key";
            ComboBox.ValueMember = "Value";
            ComboBox.DataSource = items;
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
        /// Gets or sets the rule. Setting it binds the six boxes to the rule's Conflicts, so a
        /// choice reaches the rule as soon as it is made.
        /// </summary>
        public ImportRule Rule
        {
            get { return _Rule; }
            set
            {
                if (_Rule != value)
                {
                    _Rule = value;
                    EntityLabel.Text = value.ImportObject != null ? value.ImportObject.DisplayName : null;
                    SchemaNameLabel.DataBindings.Add("Text", value, "ImportObjectTypeName");
                    OneMatchComboBox.DataBindings.Add("SelectedValue", value.Conflicts, "WhenOneMatchFound", false, DataSourceUpdateMode.OnPropertyChanged);
                    TwoOrMoreMatchesComboBox.DataBindings.Add("SelectedValue", value.Conflicts, "WhenTwoOrMoreMatchesFound", false, DataSourceUpdateMode.OnPropertyChanged);
                    NoMatchesComboBox.DataBindings.Add("SelectedValue", value.Conflicts, "WhenNoMatchesFound", false, DataSourceUpdateMode.OnPropertyChanged);
                    LookupErrorComboBox.DataBindings.Add("SelectedValue", value.Conflicts, "LookupError", false, DataSourceUpdateMode.OnPropertyChanged);
                    PicklistErrorComboBox.DataBindings.Add("SelectedValue", value.Conflicts, "PicklistError", false, DataSourceUpdateMode.OnPropertyChanged);
                    PropertyErrorComboBox.DataBindings.Add("SelectedValue", value.Conflicts, "PropertyError", false, DataSourceUpdateMode.OnPropertyChanged);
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
    }
}

namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;
    using GaldeNix.Tools.CrmProxy;

    /// <summary>
    /// Provides a pane with which users choose who owns the records an import rule writes, and
    /// when the owner is set.
    /// </summary>
    public partial class OwnerPane : UserControl, ISettingsPane
    {
        private ImportRuleSet _RuleSet;
        private ImportRule _Rule;

        /// <summary>
        /// Initializes a new instance of the OwnerPane class
        /// </summary>
        public OwnerPane()
        {
            InitializeComponent();
            // The values are those DynamicEntityHelper reads from OwnerType and OwnerFilter.
            SetItems(OwnerTypeComboBox, "The CRM server's default", "A user or team named in a source field", "The owner of a related record");
            SetItems(OwnerFilterComboBox, "On create and update", "On create only", "On update only");
        }

        /// <summary>
        /// Lists texts in a combo box whose SelectedValue is the text's index.
        /// </summary>
        private static void SetItems(ComboBox ComboBox, params string[] Texts)
        {
            List<KeyValuePair<string, int>> items = new List<KeyValuePair<string, int>>();
            for (int i = 0; i < Texts.Length; i++)
                items.Add(new KeyValuePair<string, int>(Texts[i], i));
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
        /// Gets or sets the rule. Setting it offers the source fields, the attributes of the user
        /// or team entity (as the entity's ownership decides) and the rule's relations, and binds
        /// the boxes to the rule's owner settings.
        /// </summary>
        public ImportRule Rule
        {
            get { return _Rule; }
            set
            {
                if (_Rule != value)
                {
                    _Rule = value;
                    if (value.Plugin != null && value.Plugin.AvailableFields != null)
                        OwnerColumnComboBox.Items.AddRange(value.Plugin.AvailableFields);
                    EntityMetadata owner;
                    if (Reflector.Instance.EntityList.TryGetValue(value.ImportObject.OwnershipType == OwnershipTypes.TeamOwned ? "team" : "systemuser", out owner))
                        foreach (AttributeMetadata attribute in owner.MatchableAttributes)
                            OwnerFieldComboBox.Items.Add(attribute.Name);
                    foreach (Relation r in value.Relations)
                        LogicalUserComboBox.Items.Add(r.CRMFieldName);
                    OwnerTypeComboBox.DataBindings.Add("SelectedValue", value, "OwnerType", false, DataSourceUpdateMode.OnPropertyChanged);
                    OwnerColumnComboBox.DataBindings.Add("Text", value, "Owner", false, DataSourceUpdateMode.OnPropertyChanged);
                    OwnerFieldComboBox.DataBindings.Add("Text", value, "OwnerField", false, DataSourceUpdateMode.OnPropertyChanged);
                    LogicalUserComboBox.DataBindings.Add("Text", value, "LogicalUser", false, DataSourceUpdateMode.OnPropertyChanged);
                    OwnerFilterComboBox.DataBindings.Add("SelectedValue", value, "OwnerFilter", false, DataSourceUpdateMode.OnPropertyChanged);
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
        /// Enables the boxes the chosen owner type reads: the source field and the attribute to
        /// find the owner by for 1, the relation for 2.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void OwnerTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OwnerColumnComboBox.Enabled = OwnerFieldComboBox.Enabled = OwnerTypeComboBox.SelectedIndex == 1;
            LogicalUserComboBox.Enabled = OwnerTypeComboBox.SelectedIndex == 2;
        }
    }
}

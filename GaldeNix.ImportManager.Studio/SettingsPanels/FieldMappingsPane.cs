namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;
    using GaldeNix.Tools.CrmProxy;

    /// <summary>
    /// Provides a pane with which users add and remove the field mappings of an import rule: which
    /// source field fills which CRM attribute.
    /// </summary>
    public partial class FieldMappingsPane : UserControl, ISettingsPane
    {
        private ImportRuleSet _RuleSet;
        private ImportRule _Rule;

        /// <summary>
        /// Initializes a new instance of the FieldMappingsPane class
        /// </summary>
        public FieldMappingsPane()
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
        /// Gets or sets the rule. Setting it fills the boxes with the plug-in's source fields and
        /// the entity's mappable attributes, and lists the rule's mappings.
        /// </summary>
        public ImportRule Rule
        {
            get { return _Rule; }
            set
            {
                if (_Rule != value)
                {
                    _Rule = value;
                    // A rule whose plug-in could not be loaded has no source fields to offer.
                    if (value.Plugin != null && value.Plugin.AvailableFields != null)
                        SourceFieldComboBox.Items.AddRange(value.Plugin.AvailableFields);
                    AttributeComboBox.Items.AddRange(value.ImportObject.MappableAttributes);
                    DrawList();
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
        /// Lists the rule's field mappings; each item's tag holds its FieldMapping.
        /// </summary>
        private void DrawList()
        {
            MappingsListView.BeginUpdate();
            MappingsListView.Items.Clear();
            foreach (FieldMapping fm in Rule.FieldMappings)
            {
                ListViewItem lvi = new ListViewItem(fm.TxtField);
                lvi.SubItems.Add(fm.CRMFieldName);
                lvi.SubItems.Add(fm.IgnoreNull ? "Yes" : "No");
                lvi.Tag = fm;
                MappingsListView.Items.Add(lvi);
            }
            MappingsListView.EndUpdate();
        }

        /// <summary>
        /// Adds a mapping from the chosen source field to the chosen attribute. Nothing happens
        /// until both are chosen.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void AddButton_Click(object sender, EventArgs e)
        {
            if (SourceFieldComboBox.SelectedItem != null && AttributeComboBox.SelectedItem != null)
            {
                AttributeMetadata attribute = (AttributeMetadata)AttributeComboBox.SelectedItem;
                // CRMFieldName is what is saved; CRM is given again from it after loading.
                Rule.FieldMappings.Add(new FieldMapping((string)SourceFieldComboBox.SelectedItem, attribute)
                {
                    CRMFieldName = attribute.Name,
                    IgnoreNull = IgnoreNullCheckBox.Checked
                });
                DrawList();
            }
        }

        /// <summary>
        /// Removes the selected mappings from the rule.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in MappingsListView.SelectedItems)
                Rule.FieldMappings.Remove((FieldMapping)lvi.Tag);
            DrawList();
        }
    }
}

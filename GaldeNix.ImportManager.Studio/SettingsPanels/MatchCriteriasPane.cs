namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;
    using GaldeNix.Tools.CrmProxy;

    /// <summary>
    /// Provides a pane with which users add and remove the match criteria of an import rule, and
    /// write its advanced match statement.
    /// </summary>
    public partial class MatchCriteriasPane : UserControl, ISettingsPane
    {
        private ImportRuleSet _RuleSet;
        private ImportRule _Rule;

        /// <summary>
        /// Initializes a new instance of the MatchCriteriasPane class
        /// </summary>
        public MatchCriteriasPane()
        {
            InitializeComponent();
            ComparerComboBox.Items.AddRange(new object[] { MatchCompareType.Equals, MatchCompareType.Contains });
            ComparerComboBox.SelectedIndex = 0;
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
        /// the entity's matchable attributes, lists the rule's criteria and binds the statement box
        /// to AdvMatchStatement.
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
                        SourceFieldComboBox.Items.AddRange(value.Plugin.AvailableFields);
                    AttributeComboBox.Items.AddRange(value.ImportObject.MatchableAttributes);
                    AdvMatchStatementTextBox.DataBindings.Add("Text", value, "AdvMatchStatement", false, DataSourceUpdateMode.OnPropertyChanged);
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
        /// Lists the rule's match criteria; each item's tag holds its MatchCriteria.
        /// </summary>
        private void DrawList()
        {
            CriteriasListView.BeginUpdate();
            CriteriasListView.Items.Clear();
            foreach (MatchCriteria mc in Rule.MatchCriterias)
            {
                ListViewItem lvi = new ListViewItem(mc.Txt);
                lvi.SubItems.Add(mc.CRMFieldName);
                lvi.SubItems.Add(mc.ComparerName);
                lvi.Tag = mc;
                CriteriasListView.Items.Add(lvi);
            }
            CriteriasListView.EndUpdate();
        }

        /// <summary>
        /// Adds a criterion comparing the chosen source field with the chosen attribute. Nothing
        /// happens until both are chosen.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void AddButton_Click(object sender, EventArgs e)
        {
            if (SourceFieldComboBox.SelectedItem != null && AttributeComboBox.SelectedItem != null)
            {
                AttributeMetadata attribute = (AttributeMetadata)AttributeComboBox.SelectedItem;
                Rule.MatchCriterias.Add(new MatchCriteria(attribute, (string)SourceFieldComboBox.SelectedItem, (MatchCompareType)ComparerComboBox.SelectedItem)
                {
                    CRMFieldName = attribute.Name
                });
                // The list was changed in place, which raises no event of its own.
                Rule.FireMatchCriteriasChanged();
                DrawList();
            }
        }

        /// <summary>
        /// Removes the selected criteria from the rule.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in CriteriasListView.SelectedItems)
                Rule.MatchCriterias.Remove((MatchCriteria)lvi.Tag);
            Rule.FireMatchCriteriasChanged();
            DrawList();
        }

        /// <summary>
        /// Writes {column} for the chosen source field into the advanced match statement at the
        /// cursor; the engine puts the row's value of that field in its place.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void InsertFieldButton_Click(object sender, EventArgs e)
        {
            if (SourceFieldComboBox.SelectedItem != null)
                AdvMatchStatementTextBox.SelectedText = "{" + SourceFieldComboBox.SelectedItem + "}";
        }
    }
}

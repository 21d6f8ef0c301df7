namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;
    using GaldeNix.Tools.CrmProxy;

    /// <summary>
    /// Provides a pane with which users add and remove the relations of an import rule: a lookup
    /// attribute filled with the record of a related entity whose attribute holds the source
    /// field's value.
    /// </summary>
    public partial class RelationsPane : UserControl, ISettingsPane
    {
        private ImportRuleSet _RuleSet;
        private ImportRule _Rule;

        /// <summary>
        /// Initializes a new instance of the RelationsPane class
        /// </summary>
        public RelationsPane()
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
        /// Gets or sets the rule. Setting it fills the boxes with the entity's lookup attributes and
        /// the plug-in's source fields, and lists the rule's relations.
        /// </summary>
        public ImportRule Rule
        {
            get { return _Rule; }
            set
            {
                if (_Rule != value)
                {
                    _Rule = value;
                    AttributeComboBox.Items.AddRange(value.ImportObject.MappableRelations);
                    if (value.Plugin != null && value.Plugin.AvailableFields != null)
                        SourceFieldComboBox.Items.AddRange(value.Plugin.AvailableFields);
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
        /// Lists the rule's relations; each item's tag holds its Relation.
        /// </summary>
        private void DrawList()
        {
            RelationsListView.BeginUpdate();
            RelationsListView.Items.Clear();
            foreach (Relation r in Rule.Relations)
            {
                ListViewItem lvi = new ListViewItem(r.Txt);
                lvi.SubItems.Add(r.CRMFieldName);
                lvi.SubItems.Add(r.ForeignEntityName);
                lvi.SubItems.Add(r.ForeignCRMField);
                lvi.Tag = r;
                RelationsListView.Items.Add(lvi);
            }
            RelationsListView.EndUpdate();
        }

        /// <summary>
        /// Offers the entities the chosen attribute can point to; a customer attribute has more
        /// than one.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void AttributeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EntityComboBox.Items.Clear();
            LookupFieldComboBox.Items.Clear();
            if (AttributeComboBox.SelectedItem != null)
                EntityComboBox.Items.AddRange(Rule.ImportObject.MappableRelationsForField((AttributeMetadata)AttributeComboBox.SelectedItem));
        }

        /// <summary>
        /// Offers the attributes of the chosen entity to look the source value up by.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void EntityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            LookupFieldComboBox.Items.Clear();
            EntityMetadata entity;
            if (EntityComboBox.SelectedItem != null
                && Reflector.Instance.EntityList.TryGetValue(((RelationshipMetadata)EntityComboBox.SelectedItem).ReferencedEntity, out entity))
                LookupFieldComboBox.Items.AddRange(entity.MatchableAttributes);
        }

        /// <summary>
        /// Adds a relation from the chosen attribute, entity, lookup attribute and source field.
        /// Nothing happens until all four are chosen.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void AddButton_Click(object sender, EventArgs e)
        {
            if (AttributeComboBox.SelectedItem != null && EntityComboBox.SelectedItem != null
                && LookupFieldComboBox.SelectedItem != null && SourceFieldComboBox.SelectedItem != null)
            {
                AttributeMetadata attribute = (AttributeMetadata)AttributeComboBox.SelectedItem;
                Rule.Relations.Add(new Relation(attribute, (string)SourceFieldComboBox.SelectedItem,
                    ((RelationshipMetadata)EntityComboBox.SelectedItem).ReferencedEntity,
                    ((AttributeMetadata)LookupFieldComboBox.SelectedItem).Name)
                {
                    CRMFieldName = attribute.Name
                });
                DrawList();
            }
        }

        /// <summary>
        /// Removes the selected relations from the rule.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in RelationsListView.SelectedItems)
                Rule.Relations.Remove((Relation)lvi.Tag);
            DrawList();
        }
    }
}

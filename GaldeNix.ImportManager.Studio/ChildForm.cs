/*
 * Shows one ImportRuleSet as a tree on the left and a settings pane for the selected node on the
 * right. DrawTree rebuilds the tree from RuleSet.Rules and stores in each node's Tag what it
 * stands for; RuleSetTreeView_AfterSelect reads that Tag to choose which pane to create. The
 * rule-editing handlers change RuleSet.Rules directly, set IsDirty and usually redraw the tree.
 * FormClosing reads IsDirty to offer saving. The form listens to the ImportExecutionManager
 * singleton so that Run and Validate are disabled while an import runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GaldeNix.ImportManager.Core;
using GaldeNix.ImportManager.Studio.SettingsPanels;
using GaldeNix.ImportManager.Studio.Wizards;
using GaldeNix.ImportManager.Studio.BusinessLogic;

namespace GaldeNix.ImportManager.Studio
{
    public partial class ChildForm : Form
    {
        /// <summary>
        /// Assigning a different reference raises RuleSetChanged, but the tree is not redrawn; Load
        /// and DrawTree read whatever rule set is held at that moment.
        /// </summary>
        private ImportRuleSet _RuleSet;

        public ChildForm()
        {
            InitializeComponent();
            // Reading Handle forces the window handle to be created. Without a handle,
            // InvokeRequired returns false, and ImportInProgressChanged would touch the buttons
            // from a worker thread if the event fired before the form was shown.
            IntPtr handle = this.Handle;
            // This form subscribes to a singleton, so it unsubscribes when closing disposes it.
            ImportExecutionManager.Instance.ImportInProgressChanged += new EventHandler(ImportInProgressChanged);
            // Unsubscribing with a new delegate still works, because delegates compare equal when
            // their target and method match. This stops the singleton from holding on to and
            // calling a disposed form.
            this.Disposed += delegate { ImportExecutionManager.Instance.ImportInProgressChanged -= new EventHandler(ImportInProgressChanged); };
        }

        /// <summary>
        /// May be raised on any thread. Invoke marshals the call onto the UI thread and waits, and
        /// that call then runs the else branch.
        /// </summary>
        void ImportInProgressChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(ImportInProgressChanged), new object[] { sender, e });
            }
            else
            {
                try
                {
                    StartImportButton.Enabled = !ImportExecutionManager.Instance.ImportInProgress;
                    ValidateButton.Enabled = !ImportExecutionManager.Instance.ImportInProgress;
                }
                catch { }
            }
        }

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

    
        private void ChildForm_Load(object sender, EventArgs e)
        {
            // The window title follows the rule set's Name through data binding, so renaming the
            // set elsewhere updates the caption.
            this.DataBindings.Add("Text", this.RuleSet, "Name");
            DrawTree();
        }

        /// <summary>
        /// Throws away and rebuilds every node, so any expansion state below the root and the
        /// current selection are lost. Tags set here form a contract with AfterSelect: the
        /// ImportRuleSet for the root, the ImportRule for each rule, and fixed strings for the
        /// sub-setting nodes. Does nothing while RuleSet is null.
        /// </summary>
        public void DrawTree()
        {
            if (this.RuleSet != null)
            {
                // BeginUpdate and EndUpdate keep the view from repainting once for each node
                // added.
                RuleSetTreeView.BeginUpdate();
                RuleSetTreeView.Nodes.Clear();
                
                // Create nodes 
                TreeNode root = new TreeNode();
                root.Text = "RuleSet";
                root.Tag = RuleSet;
                // The root node only offers "Add new Rule", while rule nodes get the fuller
                // RuleMenuStrip.
                root.ContextMenuStrip = this.RuleSetNodeMenuStrip;
                root.ImageIndex = 0;
                root.SelectedImageIndex = 0;

                foreach (ImportRule rule in this.RuleSet.Rules)
                {
                    TreeNode ruleTreeNode = new TreeNode();
                    // A rule whose object has no display name yet is shown as "[New Rule]".
                    ruleTreeNode.Text = rule.ImportObject.DisplayName ?? "[New Rule]";
                    ruleTreeNode.Tag = rule;
                    ruleTreeNode.ContextMenuStrip = this.RuleMenuStrip;
                    ruleTreeNode.ImageIndex = 1;
                    ruleTreeNode.SelectedImageIndex = 1;

                    TreeNode fieldMappings = null;
                    // Image rules get no Field mappings, Match criteria or Owner nodes. Such a
                    // rule shows only Relations and Datasource, while any other rule shows all
                    // five.
                    if (rule.ImportObjectType != ImportObjectTypeCode.Image)
                    {
                        fieldMappings = new TreeNode();
                        fieldMappings.Text = "Field mappings";
                        fieldMappings.Tag = "FieldMapping";
                        fieldMappings.ImageIndex = 2;
                        fieldMappings.SelectedImageIndex = 2;
                    }

                    TreeNode matchCriterias = null;
                    if (rule.ImportObjectType != ImportObjectTypeCode.Image)
                    {
                        matchCriterias = new TreeNode();
                        matchCriterias.Text = "Match criteria";
                        matchCriterias.Tag = "MatchCriterias";
                        matchCriterias.ImageIndex = 3;
                        matchCriterias.SelectedImageIndex = 3;
                    }

                    TreeNode relations = new TreeNode();
                    relations.Text = "Relations";
                    relations.Tag = "Relations";
                    relations.ImageIndex = 4;
                    relations.SelectedImageIndex = 4;

                    TreeNode dataSource = new TreeNode();
                    dataSource.Text = "Datasource";
                    dataSource.Tag = "Plugin";
                    dataSource.ImageIndex = 5;
                    dataSource.SelectedImageIndex = 5;

                    TreeNode ownerSettings = null;
                    if (rule.ImportObjectType != ImportObjectTypeCode.Image)
                    {
                        ownerSettings = new TreeNode();
                        ownerSettings.Text = "Owner";
                        ownerSettings.Tag = "Owner";
                        ownerSettings.ImageIndex = 7;
                        ownerSettings.SelectedImageIndex = 7;
                    }

                    // Child order under a rule is Field mappings, Match criteria, Relations,
                    // Owner, Datasource, whichever of these exist.
                    if (fieldMappings != null)
                        ruleTreeNode.Nodes.Add(fieldMappings);
                    if (matchCriterias != null)
                        ruleTreeNode.Nodes.Add(matchCriterias);
                    if (relations != null)
                        ruleTreeNode.Nodes.Add(relations);
                    if (ownerSettings != null)
                        ruleTreeNode.Nodes.Add(ownerSettings);
                    ruleTreeNode.Nodes.Add(dataSource);

                    root.Nodes.Add(ruleTreeNode);
                }

                root.Expand();
                RuleSetTreeView.Nodes.Add(root);

                // The schedule node is a second top-level node next to the rule set root, not a
                // child of it. It appears only if IsScheduledTask was true when the tree was
                // drawn.
                if (IsScheduledTask)
                {
                    TreeNode stSettings = new TreeNode();
                    stSettings.Text = "Schedule settings";
                    stSettings.ImageIndex = 6;
                    stSettings.Tag = "ST";
                    stSettings.SelectedImageIndex = 6;
                    RuleSetTreeView.Nodes.Add(stSettings);
                }

                RuleSetTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Each handled selection builds a new pane, and the pane replaces whatever is in the
        /// right-hand panel.
        /// </summary>
        private void RuleSetTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // fix for mouse click only
            if (e.Node == RuleSetTreeView.SelectedNode)
            {
                UserControl pane = null;
                SubSettingsLabel.Text = e.Node.Text;
                if (e.Node.Tag is ImportRuleSet)
                {
                    pane = new RuleSetPane() { Dock = DockStyle.Fill };
                }
                else if (e.Node.Tag is ImportRule)
                {
                    pane = new RulePane() { Rule = (ImportRule)e.Node.Tag, Dock= DockStyle.Fill };
                    e.Node.Expand();
                }
                else if (e.Node.Tag is string && e.Node.Tag.ToString().Equals("ST"))
                {
                    // This "ST" test must stay ahead of the general string branch. The schedule
                    // node has no parent, so reading Parent.Tag in that branch would fail for it.
                    pane = new ScheduledTaskPane() { Dock = DockStyle.Fill, RuleSet = this.RuleSet, ScheduledTaskTag = this.ScheduledTaskTag };
                }
                else if (e.Node.Tag is string)
                {       
                    // Every other string-tagged node sits directly under a rule node, so its
                    // parent's Tag is that rule.
                    ImportRule currRule = (ImportRule)e.Node.Parent.Tag;
                    switch (e.Node.Tag.ToString())
                    {
                        case "FieldMapping":
                            pane = new FieldMappingsPane() { Dock= DockStyle.Fill, Rule = currRule };
                            break;
                        case "MatchCriterias":
                            pane = new MatchCriteriasPane() { Dock = DockStyle.Fill, Rule = currRule };
                            break;
                        case "Relations":
                            pane = new RelationsPane() { Dock = DockStyle.Fill, Rule = currRule };
                            break;
                        case "Plugin":
                            pane = new PluginPane() { Dock = DockStyle.Fill, Rule = currRule };
                            break;
                        case "Owner":
                            pane = new OwnerPane() { Dock = DockStyle.Fill, Rule = currRule };
                            break;
                    }
                }
                // Each pane is cast to ISettingsPane, so every pane class picked above must
                // implement it. The pane is given the whole rule set in addition to any rule set
                // in its initializer.
                if (pane != null)
                {
                    ((ISettingsPane)pane).RuleSet = this.RuleSet;
                    splitContainer1.Panel2.Controls.Clear();
                    splitContainer1.Panel2.Controls.Add(pane);
                }
            }
        }

        /// <summary>
        /// Wired to the root node menu, the rule menu and the toolbar button. The rule is appended
        /// only when the wizard returns OK with a non-null NewRule, so it goes last in run order.
        /// </summary>
        private void AddNewRule(object sender, EventArgs e)
        {
            AddRuleWizard arw= new AddRuleWizard();
            if(arw.ShowDialog()== System.Windows.Forms.DialogResult.OK
                && arw.NewRule != null)
            {
                this.RuleSet.Rules.Add(arw.NewRule);
                this.IsDirty = true;
                this.DrawTree();
            }
        }

        /// <summary>
        /// The dialog defaults to No. Only a selected rule node is removed, from both the list and
        /// the tree, without a full redraw.
        /// </summary>
        private void DeleteRule(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove this rule?", 
                    "Comfirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                == DialogResult.Yes)
            {
                if (RuleSetTreeView.SelectedNode.Tag is ImportRule)
                {
                    this.RuleSet.Rules.Remove((ImportRule)RuleSetTreeView.SelectedNode.Tag);
                    this.IsDirty = true; 
                    RuleSetTreeView.SelectedNode.Remove();
                }

            }
        }

        /// <summary>
        /// Opens the run dialog modally with the whole rule set.
        /// </summary>
        private void StartImportButton_Click(object sender, EventArgs e)
        {
            RunImportForm rif = new RunImportForm();
            rif.Rules = this.RuleSet;
            rif.ShowDialog();
        }

        /// <summary>
        /// Moves the rule one place earlier in the list. For rules [A,B,C] with B at index 1,
        /// RemoveAt gives [A,C] and Insert at 0 gives [B,A,C]. A rule at index 0 is left where it
        /// is.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
                ImportRule IR = (ImportRule)RuleSetTreeView.SelectedNode.Tag;
                int index = this.GetIndex(IR);
                if (index > 0)
                {
                    this.RuleSet.Rules.RemoveAt(index);
                    this.RuleSet.Rules.Insert(index - 1, IR);
                    this.IsDirty = true;
                    DrawTree();
                }
        }

        /// <summary>
        /// A right-click selects the node under the pointer before its context menu opens. The menu
        /// handlers read SelectedNode, so they then act on the clicked node.
        /// </summary>
        private void RuleSetTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                RuleSetTreeView.SelectedNode = RuleSetTreeView.GetNodeAt(e.X, e.Y);
        }

        /// <summary>
        /// Finds a rule by reference rather than by value, and returns -1 when the rule is not in
        /// the list.
        /// </summary>
        private int GetIndex(ImportRule IR)
        { 
            for(int i=0; i< this.RuleSet.Rules.Count; i++)
            {
                if (IR == this.RuleSet.Rules[i])
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// For [A,B,C] with B at index 1: 1 &lt; 2, so RemoveAt gives [A,C] and Insert at 2 gives
        /// [A,C,B]. The last rule and any rule not found (-1) are left as they are.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportRule IR = (ImportRule)RuleSetTreeView.SelectedNode.Tag;
            int index = this.GetIndex(IR);
            if (index < this.RuleSet.Rules.Count - 1 && index >=0)
            {
                this.RuleSet.Rules.RemoveAt(index);
                this.RuleSet.Rules.Insert(index +1, IR);
                this.IsDirty = true;
                DrawTree();
            }
        }

        /// <summary>
        /// Sets the menu state just before it appears. With three rules, the rule at index 2 can
        /// move up but not down, and the rule at index 0 can only move down. The Enabled check mark
        /// mirrors the rule's Active flag.
        /// </summary>
        private void RuleMenuStrip_Opening(object sender, CancelEventArgs e)
        {       
            ImportRule IR = (ImportRule)RuleSetTreeView.SelectedNode.Tag;
            int index = this.GetIndex(IR);
            moveUpToolStripMenuItem.Enabled = (index > 0);
            moveDownToolStripMenuItem.Enabled = (index >= 0 && index < this.RuleSet.Rules.Count - 1);
            this.EnabledMenuItem.Checked = IR.Active;
        }

        /// <summary>
        /// Validation is run by the shared execution manager and does not mark the form dirty.
        /// </summary>
        private void ValidateButton_Click(object sender, EventArgs e)
        {
            GaldeNix.ImportManager.Studio.BusinessLogic.ImportExecutionManager.Instance.ExecuteValidation(this.RuleSet);
        }

        /// <summary>
        /// Toggles whether the rule takes part. Node text and icons do not depend on Active, so no
        /// redraw is needed.
        /// </summary>
        private void EnabledMenuItem_Click(object sender, EventArgs e)
        {
            ImportRule IR = (ImportRule)RuleSetTreeView.SelectedNode.Tag;
            IR.Active = !IR.Active;
            this.EnabledMenuItem.Checked = IR.Active;
            this.IsDirty = true;
        }

        /// <summary>
        /// Stored and announced through FilePathChanged; this class itself does not read it.
        /// </summary>
        private string _FilePath;
        public string FilePath
        {
            get { return _FilePath; }
            set
            {
                if (_FilePath != value)
                {
                    _FilePath = value;
                    OnFilePathChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler FilePathChanged;
        protected virtual void OnFilePathChanged(EventArgs e)
        {
            if (null != FilePathChanged)
                FilePathChanged(this, e);
        }

        /// <summary>
        /// Passed to ScheduledTaskPane when the "Schedule settings" node is selected.
        /// </summary>
        private string _ScheduledTaskTag;
        public string ScheduledTaskTag
        {
            get { return _ScheduledTaskTag; }
            set
            {
                if (_ScheduledTaskTag != value)
                {
                    _ScheduledTaskTag = value;
                    OnScheduledTaskTagChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler ScheduledTaskTagChanged;
        protected virtual void OnScheduledTaskTagChanged(EventArgs e)
        {
            if (null != ScheduledTaskTagChanged)
                ScheduledTaskTagChanged(this, e);
        }

        /// <summary>
        /// Read by DrawTree. Changing it raises IsScheduledTaskChanged but does not redraw, so the
        /// schedule node shows or hides only on the next DrawTree.
        /// </summary>
        private bool _IsScheduledTask;
        public bool IsScheduledTask
        {
            get { return _IsScheduledTask; }
            set
            {
                if (_IsScheduledTask != value)
                {
                    _IsScheduledTask = value;
                    OnIsScheduledTaskChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler IsScheduledTaskChanged;
        protected virtual void OnIsScheduledTaskChanged(EventArgs e)
        {
            if (null != IsScheduledTaskChanged)
                IsScheduledTaskChanged(this, e);
        }

        /// <summary>
        /// Set to true by add, delete, move and enable toggling, and read when closing. Nothing in
        /// this class sets it back to false.
        /// </summary>
        private bool _IsDirty;
        /// <summary>
        /// Monitors chagnes that needs to be saved
        /// </summary>
        public bool IsDirty
        {
            get { return _IsDirty; }
            set
            {
                if (_IsDirty != value)
                {
                    _IsDirty = value;
                    OnIsDirtyChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler IsDirtyChanged;
        protected virtual void OnIsDirtyChanged(EventArgs e)
        {
            if (null != IsDirtyChanged)
                IsDirtyChanged(this, e);
        }

        /// <summary>
        /// Asks only when there are unsaved changes. Cancel keeps the form open, and No closes it
        /// without saving.
        /// </summary>
        private void ChildForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.IsDirty)
            {
                switch (MessageBox.Show(
                        string.Format("Do you want the save changes to {0}", RuleSet.Name), 
                        "ImportManager Studio 2006",
                        MessageBoxButtons.YesNoCancel, 
                        MessageBoxIcon.Warning, 
                        MessageBoxDefaultButton.Button1
                    ))
                {
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    case DialogResult.Yes:    // save changes
                        // Saving goes through the parent form, so this path relies on the form
                        // being hosted as a child of MainForm.
                        e.Cancel = false;
                        (this.ParentForm as MainForm).SaveForm(this);
                        break;
                    case DialogResult.No:
                        e.Cancel = false;
                        break;
                }
            }
        }
    }
}

/*
 * Dialog that builds a new ImportRule from one CRM entity type and one datasource plugin chosen by
 * the user. On load it fills the entity list from Reflector's entity metadata and binds the combo
 * box and detail labels to PluginManager's plugin list. The list is filtered by customizability, a
 * fixed set of type codes, a settings switch and the execution manager's restriction list. The
 * Next handler checks the selection, creates a fresh plugin of the chosen type and attaches it to
 * the rule. When that plugin has a Windows UI, it runs ConfigurePluginWizard modally on the same
 * rule before closing, and callers read DialogResult and NewRule afterwards.
 */
namespace GaldeNix.ImportManager.Studio.Wizards
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;
    using GaldeNix.ImportManager.Interfaces;
    using GaldeNix.ImportManager.Studio.BusinessLogic;
    using GaldeNix.ImportManager.Studio.Properties;
    using GaldeNix.Tools.CrmProxy;

    /// <summary>
    /// Provides a winform with which users are able to add a new Import Rule.
    /// </summary>
    public class AddRuleWizard : Form
    {
        // The new import rule
        private ImportRule _NewRule;

        /// <summary>
        /// Designer-created controls; InitializeComponent assigns every one of them, so they are
        /// usable only after the constructor has run.
        /// </summary>
        private GroupBox groupBox1;
        private Label label3;
        private GroupBox groupBox2;
        private Label label6;
        private ComboBox DatasourceComboBox;
        private Label label7;
        private Button button1;
        private Label label8;
        private Button button2;
        private Label PluginCompanyLabel;
        private Label PluginVersionLabel;
        private Label PluginDescriptionLabel;
        private Label PluginNameLabel;
        private Label label16;
        private Label label14;
        private Label label12;
        private Label label10;
        private LinkLabel PluginWebsiteLinkLabel;
        private ListView EntityListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader4;
        /// <summary>
        /// Hidden at design time and shown, together with pictureBox1, only when Next is pressed
        /// without a valid selection.
        /// </summary>
        private Label ErrorMessageLabel;
        private PictureBox pictureBox1;
        private System.Windows.Forms.Samples.HeaderStrip headerStrip1;
        private ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.Samples.HeaderStrip headerStrip2;
        private ToolStripLabel toolStripLabel2;

        // Required designer variable
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the AddRuleWizard class
        /// </summary>
        public AddRuleWizard()
        {
            // Only builds the controls; the entity and plugin lists are filled later, in the Load
            // handler.
            InitializeComponent();
        }

        /// <summary>
        /// Gets the new import rule
        /// </summary>
        /// <value>The new import rule</value>
        public ImportRule NewRule
        {
            get
            {
                // Null until Next succeeds with a valid selection, so it stays null when the user
                // cancels straight away.
                return _NewRule;
            }
        }


        /// <summary>
        /// Fill entity list
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void AddRuleWizard_Load(object sender, EventArgs e)
        {
            // Stop the listview from refreshing while loading items
            EntityListView.BeginUpdate();

            // For each entity type in CRM, add an entry to the list
            foreach (EntityMetadata emd in Reflector.Instance.EntityList.Values)
            {
                // Filter entities that are not customizable
                if (emd.IsCustomizable || emd.ObjectTypeCode == 5 || emd.ObjectTypeCode == 1071 || emd.ObjectTypeCode == 4002 || emd.ObjectTypeCode == 127 || emd.ObjectTypeCode == 1026 || emd.ObjectTypeCode == 4502 || emd.ObjectTypeCode == 4301 || Settings.Default.ShowUnsupportedEntities)
                    if (ImportExecutionManager.Instance.Restrictions == null || ImportExecutionManager.Instance.Restrictions.Count <= 0 || ImportExecutionManager.Instance.Restrictions.Contains(emd.Name))
                    {
                        // The three cells match the Name, Schema Name and Description columns;
                        // because Sorting is Ascending, rows are ordered by display name.
                        ListViewItem lvi = new ListViewItem();
                        lvi.Text = emd.DisplayName;
                        lvi.SubItems.Add(emd.Name);
                        lvi.SubItems.Add(emd.Description);
                        // The tag holds the entitiy
                        lvi.Tag = emd;
                        // The EntityMetadata kept in Tag is what button1_Click reads back to fill
                        // the rule's object type code and name.
                        EntityListView.Items.Add(lvi);
                    }
            }

            // Allow listview to refresh
            EntityListView.EndUpdate();

            // Get the list of datasource plugins
            System.Collections.Generic.List<IPlugin> PluginList = PluginManager.Instance.PluginList;
            // Bind the datasource plugins to the dropdown box
            DatasourceComboBox.DisplayMember = "Name";
            // DisplayMember and ValueMember are set before DataSource, so the binding uses them
            // from the first item on.
            DatasourceComboBox.ValueMember = "Id";
            DatasourceComboBox.DataSource = PluginList;

            // Setup the databindings for the datasource pluginlabels.
            PluginNameLabel.DataBindings.Add("Text", PluginList, "Name");
            // These labels are bound to the same list object as the combo box, so they share its
            // position in the form's BindingContext and show the details of whichever plugin is
            // selected.
            PluginVersionLabel.DataBindings.Add("Text", PluginList, "Version");
            PluginWebsiteLinkLabel.DataBindings.Add("Text", PluginList, "Website");
            PluginCompanyLabel.DataBindings.Add("Text", PluginList, "Company");
            PluginDescriptionLabel.DataBindings.Add("Text", PluginList, "Description");
        }

        /// <summary>
        /// Opens the website of the plugin
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void PluginWebsiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens whatever the label currently shows, which the binding sets to the selected
            // plugin's Website value.
            Process.Start(((LinkLabel)sender).Text);
        }

        /// <summary>
        /// User clicked next. Create the new Importrule, and open the PluginconfigWizard
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void button1_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this demands exactly one entity row; SelectedItem is null
            // when the plugin list is empty.
            if (EntityListView.SelectedItems.Count == 1 && DatasourceComboBox.SelectedItem != null)
            {
                _NewRule = new ImportRule();
                _NewRule.ImportObjectType = ((EntityMetadata)EntityListView.SelectedItems[0].Tag).ObjectTypeCode;
                _NewRule.ImportObjectTypeName = ((EntityMetadata)EntityListView.SelectedItems[0].Tag).Name;
                // A new instance is built from the selected plugin's type instead of reusing the
                // shared list entry; this needs a public parameterless constructor and throws
                // otherwise.
                _NewRule.Plugin = (IPlugin)Activator.CreateInstance(DatasourceComboBox.SelectedItem.GetType());
                _NewRule.PluginId = _NewRule.Plugin.Id;
                // The rule's settings object is given to the plugin before InitPlugin is called.
                _NewRule.Plugin.ConfigSettings = _NewRule.PluginSettings;
                _NewRule.Plugin.InitPlugin(PluginHost.Instance);
                // Plugins without a Windows UI skip configuration and the rule is accepted as it
                // stands.
                if (_NewRule.Plugin.WindowsUI != null)
                {
                    ConfigurePluginWizard cpw = new ConfigurePluginWizard();
                    // The configuration wizard works on this same rule object, not on a copy.
                    cpw.NewRule = NewRule;
                    // If configuration is cancelled, this dialog also returns Cancel, but _NewRule
                    // already holds the partly built rule, so NewRule is non-null on this Cancel
                    // path.
                    if (cpw.ShowDialog() == DialogResult.OK)
                        DialogResult = DialogResult.OK;
                    else DialogResult = DialogResult.Cancel;
                    // The plug-in's control is taken out before the dialog is disposed, so the
                    // plug-in can show it once more.
                    _NewRule.Plugin.WindowsUI.Parent = null;
                    cpw.Dispose();
                }
                else DialogResult = DialogResult.OK;

                Close();
            }
            else
            {
                // Show error message
                ErrorMessageLabel.Visible = true;
                // Nothing in this form hides the message and icon again after a later valid
                // attempt.
                pictureBox1.Visible = true;
            }
        }

        /// <summary>
        /// Sets the dialogresult to Cancel and closes the new Import rulewizard.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void button2_Click(object sender, EventArgs e)
        {
            // Leaves _NewRule unchanged; when Next never succeeded, NewRule stays null.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base class cleanup below runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.EntityListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.label3 = new Label();
            this.groupBox2 = new GroupBox();
            this.PluginWebsiteLinkLabel = new LinkLabel();
            this.PluginCompanyLabel = new Label();
            this.PluginVersionLabel = new Label();
            this.PluginDescriptionLabel = new Label();
            this.PluginNameLabel = new Label();
            this.label16 = new Label();
            this.label14 = new Label();
            this.label12 = new Label();
            this.label10 = new Label();
            this.label8 = new Label();
            this.label6 = new Label();
            this.DatasourceComboBox = new ComboBox();
            this.label7 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.ErrorMessageLabel = new Label();
            this.pictureBox1 = new PictureBox();
            this.headerStrip1 = new System.Windows.Forms.Samples.HeaderStrip();
            this.headerStrip2 = new System.Windows.Forms.Samples.HeaderStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripLabel2 = new ToolStripLabel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.headerStrip1.SuspendLayout();
            this.headerStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.EntityListView);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new Point(13, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(534, 145);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Entity type";
            // 
            // EntityListView
            // 
            this.EntityListView.AllowColumnReorder = true;
            this.EntityListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.EntityListView.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader4});
            this.EntityListView.FullRowSelect = true;
            this.EntityListView.HideSelection = false;
            this.EntityListView.Location = new Point(9, 33);
            this.EntityListView.MultiSelect = false;
            this.EntityListView.Name = "EntityListView";
            this.EntityListView.Size = new Size(519, 106);
            this.EntityListView.Sorting = SortOrder.Ascending;
            this.EntityListView.TabIndex = 1;
            this.EntityListView.UseCompatibleStateImageBehavior = false;
            this.EntityListView.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 95;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Schema Name";
            this.columnHeader2.Width = 117;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Description";
            this.columnHeader4.Width = 288;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 17);
            this.label3.Name = "label3";
            this.label3.Size = new Size(353, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Select the entity type you wish to import from the dropdown box below.";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.PluginWebsiteLinkLabel);
            this.groupBox2.Controls.Add(this.PluginCompanyLabel);
            this.groupBox2.Controls.Add(this.PluginVersionLabel);
            this.groupBox2.Controls.Add(this.PluginDescriptionLabel);
            this.groupBox2.Controls.Add(this.PluginNameLabel);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.DatasourceComboBox);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new Point(13, 225);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(534, 131);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Datasource";
            // 
            // PluginWebsiteLinkLabel
            // 
            this.PluginWebsiteLinkLabel.AutoSize = true;
            this.PluginWebsiteLinkLabel.Location = new Point(364, 91);
            this.PluginWebsiteLinkLabel.Name = "PluginWebsiteLinkLabel";
            this.PluginWebsiteLinkLabel.Size = new Size(54, 13);
            this.PluginWebsiteLinkLabel.TabIndex = 4;
            this.PluginWebsiteLinkLabel.TabStop = true;
            this.PluginWebsiteLinkLabel.Text = "[Website]";
            this.PluginWebsiteLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.PluginWebsiteLinkLabel_LinkClicked);
            // 
            // PluginCompanyLabel
            // 
            this.PluginCompanyLabel.AutoSize = true;
            this.PluginCompanyLabel.Location = new Point(364, 78);
            this.PluginCompanyLabel.Name = "PluginCompanyLabel";
            this.PluginCompanyLabel.Size = new Size(60, 13);
            this.PluginCompanyLabel.TabIndex = 3;
            this.PluginCompanyLabel.Text = "[Company]";
            // 
            // PluginVersionLabel
            // 
            this.PluginVersionLabel.AutoSize = true;
            this.PluginVersionLabel.Location = new Point(81, 91);
            this.PluginVersionLabel.Name = "PluginVersionLabel";
            this.PluginVersionLabel.Size = new Size(50, 13);
            this.PluginVersionLabel.TabIndex = 3;
            this.PluginVersionLabel.Text = "[Version]";
            // 
            // PluginDescriptionLabel
            // 
            this.PluginDescriptionLabel.Location = new Point(81, 104);
            this.PluginDescriptionLabel.Name = "PluginDescriptionLabel";
            this.PluginDescriptionLabel.Size = new Size(447, 24);
            this.PluginDescriptionLabel.TabIndex = 3;
            this.PluginDescriptionLabel.Text = "[Description]";
            // 
            // PluginNameLabel
            // 
            this.PluginNameLabel.AutoSize = true;
            this.PluginNameLabel.Location = new Point(81, 78);
            this.PluginNameLabel.Name = "PluginNameLabel";
            this.PluginNameLabel.Size = new Size(42, 13);
            this.PluginNameLabel.TabIndex = 3;
            this.PluginNameLabel.Text = "[Name]";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(290, 91);
            this.label16.Name = "label16";
            this.label16.Size = new Size(46, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "Website";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(290, 78);
            this.label14.Name = "label14";
            this.label14.Size = new Size(52, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "Company";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(7, 91);
            this.label12.Name = "label12";
            this.label12.Size = new Size(42, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Version";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(7, 104);
            this.label10.Name = "label10";
            this.label10.Size = new Size(60, 13);
            this.label10.TabIndex = 3;
            this.label10.Text = "Description";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(7, 78);
            this.label8.Name = "label8";
            this.label8.Size = new Size(34, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "Name";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(7, 21);
            this.label6.Name = "label6";
            this.label6.Size = new Size(335, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Choose the datasource of which you want to import your data from.";
            // 
            // DatasourceComboBox
            // 
            this.DatasourceComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.DatasourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DatasourceComboBox.FormattingEnabled = true;
            this.DatasourceComboBox.Location = new Point(87, 50);
            this.DatasourceComboBox.Name = "DatasourceComboBox";
            this.DatasourceComboBox.Size = new Size(441, 21);
            this.DatasourceComboBox.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(6, 53);
            this.label7.Name = "label7";
            this.label7.Size = new Size(62, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Datasource";
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Location = new Point(472, 362);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Next >";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.Location = new Point(391, 362);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // ErrorMessageLabel
            // 
            this.ErrorMessageLabel.AutoSize = true;
            this.ErrorMessageLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ErrorMessageLabel.Location = new Point(46, 367);
            this.ErrorMessageLabel.Name = "ErrorMessageLabel";
            this.ErrorMessageLabel.Size = new Size(293, 13);
            this.ErrorMessageLabel.TabIndex = 4;
            this.ErrorMessageLabel.Text = "You have to choose one entity and one datasource";
            this.ErrorMessageLabel.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Error;
            this.pictureBox1.Location = new Point(23, 364);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(16, 16);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // headerStrip1
            // 
            this.headerStrip1.AutoSize = false;
            this.headerStrip1.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.headerStrip1.ForeColor = Color.White;
            this.headerStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.headerStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel1});
            this.headerStrip1.Location = new Point(0, 0);
            this.headerStrip1.Name = "headerStrip1";
            this.headerStrip1.Size = new Size(559, 25);
            this.headerStrip1.TabIndex = 6;
            this.headerStrip1.Text = "headerStrip1";
            // 
            // headerStrip2
            // 
            this.headerStrip2.AutoSize = false;
            this.headerStrip2.Font = new Font("Tahoma", 8.25F);
            this.headerStrip2.ForeColor = Color.Black;
            this.headerStrip2.GripStyle = ToolStripGripStyle.Hidden;
            this.headerStrip2.HeaderStyle = System.Windows.Forms.Samples.AreaHeaderStyle.Small;
            this.headerStrip2.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel2});
            this.headerStrip2.Location = new Point(0, 25);
            this.headerStrip2.Name = "headerStrip2";
            this.headerStrip2.Size = new Size(559, 19);
            this.headerStrip2.TabIndex = 7;
            this.headerStrip2.Text = "headerStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(184, 22);
            this.toolStripLabel1.Text = "New Import rule wizard";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(368, 16);
            this.toolStripLabel2.Text = "This wizard will guide you through the creation process of a new import rule";
            // 
            // AddRuleWizard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(559, 397);
            this.Controls.Add(this.headerStrip2);
            this.Controls.Add(this.headerStrip1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ErrorMessageLabel);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddRuleWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "New Import rule Wizard";
            this.Load += new EventHandler(this.AddRuleWizard_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.headerStrip1.ResumeLayout(false);
            this.headerStrip1.PerformLayout();
            this.headerStrip2.ResumeLayout(false);
            this.headerStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

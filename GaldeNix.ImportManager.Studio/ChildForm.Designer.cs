namespace GaldeNix.ImportManager.Studio
{
    partial class ChildForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildForm));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node7");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node8");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Node9");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Node4", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Node5");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Node6");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Node3", new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode5,
            treeNode6});
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Node0");
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.RuleSetNodeMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewRuleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RuleMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addRuleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRuleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.EnabledMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.StartImportButton = new System.Windows.Forms.ToolStripButton();
            this.ValidateButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.RuleSetTreeView = new System.Windows.Forms.TreeView();
            this.headerStrip2 = new System.Windows.Forms.Samples.HeaderStrip();
            this.SubSettingsLabel = new System.Windows.Forms.ToolStripLabel();
            this.headerStrip1 = new System.Windows.Forms.Samples.HeaderStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.RuleSetNodeMenuStrip.SuspendLayout();
            this.RuleMenuStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.headerStrip2.SuspendLayout();
            this.headerStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ico_16_1039_default.gif");
            this.imageList1.Images.SetKeyName(1, "ico_16_1039_d.gif");
            this.imageList1.Images.SetKeyName(2, "ico_16_systemAttribute.gif");
            this.imageList1.Images.SetKeyName(3, "ico_18_uiElements.gif");
            this.imageList1.Images.SetKeyName(4, "ico_16_systemRelationship.gif");
            this.imageList1.Images.SetKeyName(5, "ico_16_customAttribute.gif");
            this.imageList1.Images.SetKeyName(6, "Control_Timer.png");
            this.imageList1.Images.SetKeyName(7, "ico_16_8.gif");
            // 
            // RuleSetNodeMenuStrip
            // 
            this.RuleSetNodeMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewRuleToolStripMenuItem});
            this.RuleSetNodeMenuStrip.Name = "RuleSetNodeMenuStrip";
            this.RuleSetNodeMenuStrip.Size = new System.Drawing.Size(157, 26);
            // 
            // addNewRuleToolStripMenuItem
            // 
            this.addNewRuleToolStripMenuItem.Image = global::GaldeNix.ImportManager.Studio.Properties.Resources.Rule;
            this.addNewRuleToolStripMenuItem.Name = "addNewRuleToolStripMenuItem";
            this.addNewRuleToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.addNewRuleToolStripMenuItem.Text = "Add new Rule...";
            this.addNewRuleToolStripMenuItem.Click += new System.EventHandler(this.AddNewRule);
            // 
            // RuleMenuStrip
            // 
            this.RuleMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRuleToolStripMenuItem,
            this.deleteRuleToolStripMenuItem,
            this.toolStripSeparator1,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.toolStripSeparator2,
            this.EnabledMenuItem});
            this.RuleMenuStrip.Name = "RuleMenuStrip";
            this.RuleMenuStrip.Size = new System.Drawing.Size(138, 126);
            this.RuleMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.RuleMenuStrip_Opening);
            // 
            // addRuleToolStripMenuItem
            // 
            this.addRuleToolStripMenuItem.Image = global::GaldeNix.ImportManager.Studio.Properties.Resources.Rule;
            this.addRuleToolStripMenuItem.Name = "addRuleToolStripMenuItem";
            this.addRuleToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.addRuleToolStripMenuItem.Text = "Add rule...";
            this.addRuleToolStripMenuItem.Click += new System.EventHandler(this.AddNewRule);
            // 
            // deleteRuleToolStripMenuItem
            // 
            this.deleteRuleToolStripMenuItem.Image = global::GaldeNix.ImportManager.Studio.Properties.Resources.Remove;
            this.deleteRuleToolStripMenuItem.Name = "deleteRuleToolStripMenuItem";
            this.deleteRuleToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.deleteRuleToolStripMenuItem.Text = "Delete rule";
            this.deleteRuleToolStripMenuItem.Click += new System.EventHandler(this.DeleteRule);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(134, 6);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Image = global::GaldeNix.ImportManager.Studio.Properties.Resources.Up;
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.moveUpToolStripMenuItem.Text = "Move up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Image = global::GaldeNix.ImportManager.Studio.Properties.Resources.Down;
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.moveDownToolStripMenuItem.Text = "Move down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(134, 6);
            // 
            // EnabledMenuItem
            // 
            this.EnabledMenuItem.Name = "EnabledMenuItem";
            this.EnabledMenuItem.Size = new System.Drawing.Size(137, 22);
            this.EnabledMenuItem.Text = "Enabled";
            this.EnabledMenuItem.Click += new System.EventHandler(this.EnabledMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.StartImportButton,
            this.ValidateButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(692, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::GaldeNix.ImportManager.Studio.Properties.Resources.Rule;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(106, 22);
            this.toolStripButton1.Text = "Add new rule...";
            this.toolStripButton1.Click += new System.EventHandler(this.AddNewRule);
            // 
            // StartImportButton
            // 
            this.StartImportButton.Image = global::GaldeNix.ImportManager.Studio.Properties.Resources.Start;
            this.StartImportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.StartImportButton.Name = "StartImportButton";
            this.StartImportButton.Size = new System.Drawing.Size(96, 22);
            this.StartImportButton.Text = "Run import...";
            this.StartImportButton.Click += new System.EventHandler(this.StartImportButton_Click);
            // 
            // ValidateButton
            // 
            this.ValidateButton.Image = global::GaldeNix.ImportManager.Studio.Properties.Resources.Validate;
            this.ValidateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ValidateButton.Name = "ValidateButton";
            this.ValidateButton.Size = new System.Drawing.Size(104, 22);
            this.ValidateButton.Text = "Validate data...";
            this.ValidateButton.Click += new System.EventHandler(this.ValidateButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.RuleSetTreeView);
            this.splitContainer1.Panel1.Controls.Add(this.headerStrip2);
            this.splitContainer1.Panel1.Controls.Add(this.headerStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.splitContainer1.Size = new System.Drawing.Size(692, 457);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.TabIndex = 3;
            // 
            // RuleSetTreeView
            // 
            this.RuleSetTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RuleSetTreeView.ImageIndex = 0;
            this.RuleSetTreeView.ImageList = this.imageList1;
            this.RuleSetTreeView.Indent = 19;
            this.RuleSetTreeView.Location = new System.Drawing.Point(0, 44);
            this.RuleSetTreeView.Name = "RuleSetTreeView";
            treeNode1.Name = "Node7";
            treeNode1.Text = "Node7";
            treeNode2.Name = "Node8";
            treeNode2.Text = "Node8";
            treeNode3.Name = "Node9";
            treeNode3.Text = "Node9";
            treeNode4.Name = "Node4";
            treeNode4.Text = "Node4";
            treeNode5.Name = "Node5";
            treeNode5.Text = "Node5";
            treeNode6.Name = "Node6";
            treeNode6.Text = "Node6";
            treeNode7.Name = "Node3";
            treeNode7.Text = "Node3";
            treeNode8.ImageIndex = 6;
            treeNode8.Name = "Node0";
            treeNode8.Text = "Node0";
            this.RuleSetTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode8});
            this.RuleSetTreeView.SelectedImageIndex = 0;
            this.RuleSetTreeView.ShowLines = false;
            this.RuleSetTreeView.ShowRootLines = false;
            this.RuleSetTreeView.Size = new System.Drawing.Size(228, 411);
            this.RuleSetTreeView.TabIndex = 2;
            this.RuleSetTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.RuleSetTreeView_AfterSelect);
            this.RuleSetTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RuleSetTreeView_MouseDown);
            // 
            // headerStrip2
            // 
            this.headerStrip2.AutoSize = false;
            this.headerStrip2.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.headerStrip2.ForeColor = System.Drawing.Color.Black;
            this.headerStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.headerStrip2.HeaderStyle = System.Windows.Forms.Samples.AreaHeaderStyle.Small;
            this.headerStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SubSettingsLabel});
            this.headerStrip2.Location = new System.Drawing.Point(0, 25);
            this.headerStrip2.Name = "headerStrip2";
            this.headerStrip2.Size = new System.Drawing.Size(228, 19);
            this.headerStrip2.TabIndex = 1;
            this.headerStrip2.Text = "headerStrip2";
            // 
            // SubSettingsLabel
            // 
            this.SubSettingsLabel.Name = "SubSettingsLabel";
            this.SubSettingsLabel.Size = new System.Drawing.Size(0, 16);
            // 
            // headerStrip1
            // 
            this.headerStrip1.AutoSize = false;
            this.headerStrip1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.headerStrip1.ForeColor = System.Drawing.Color.White;
            this.headerStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.headerStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.headerStrip1.Location = new System.Drawing.Point(0, 0);
            this.headerStrip1.Name = "headerStrip1";
            this.headerStrip1.Size = new System.Drawing.Size(228, 25);
            this.headerStrip1.TabIndex = 0;
            this.headerStrip1.Text = "headerStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(72, 22);
            this.toolStripLabel1.Text = "Settings";
            // 
            // ChildForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(692, 482);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChildForm";
            this.ShowInTaskbar = false;
            this.Text = "ChildForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChildForm_FormClosing);
            this.Load += new System.EventHandler(this.ChildForm_Load);
            this.RuleSetNodeMenuStrip.ResumeLayout(false);
            this.RuleMenuStrip.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.headerStrip2.ResumeLayout(false);
            this.headerStrip2.PerformLayout();
            this.headerStrip1.ResumeLayout(false);
            this.headerStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip RuleSetNodeMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addNewRuleToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip RuleMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addRuleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteRuleToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView RuleSetTreeView;
        private System.Windows.Forms.Samples.HeaderStrip headerStrip2;
        private System.Windows.Forms.ToolStripLabel SubSettingsLabel;
        private System.Windows.Forms.Samples.HeaderStrip headerStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton StartImportButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton ValidateButton;
        private System.Windows.Forms.ToolStripMenuItem EnabledMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}

namespace GaldeNix.ImportManager.Studio
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;

    partial class RunImportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            ListViewItem listViewItem1 = new ListViewItem(new string[] {
            "Created",
            "0",
            "0"}, -1);
            ListViewItem listViewItem2 = new ListViewItem(new string[] {
            "Updated",
            "0",
            "0"}, -1);
            ListViewItem listViewItem3 = new ListViewItem(new string[] {
            "Ignored",
            "0",
            "0"}, -1);
            ListViewItem listViewItem4 = new ListViewItem(new string[] {
            "Failed",
            "0",
            "0"}, -1);
            ListViewItem listViewItem5 = new ListViewItem(new string[] {
            "Total",
            "0",
            "0"}, -1);
            ListViewItem listViewItem6 = new ListViewItem(new string[] {
            "Records a second",
            "0",
            "0"}, -1);
            this.headerStrip1 = new HeaderStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.headerStrip2 = new HeaderStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.label1 = new Label();
            this.RuleLabel = new Label();
            this.CountsListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.StatusLabel = new Label();
            this.AbortButton = new Button();
            this.CloseButton = new Button();
            this.headerStrip1.SuspendLayout();
            this.headerStrip2.SuspendLayout();
            this.SuspendLayout();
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
            this.headerStrip1.Size = new Size(420, 25);
            this.headerStrip1.TabIndex = 0;
            this.headerStrip1.Text = "headerStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(184, 22);
            this.toolStripLabel1.Text = "Run import";
            // 
            // headerStrip2
            // 
            this.headerStrip2.AutoSize = false;
            this.headerStrip2.Font = new Font("Tahoma", 8.25F);
            this.headerStrip2.ForeColor = Color.Black;
            this.headerStrip2.GripStyle = ToolStripGripStyle.Hidden;
            this.headerStrip2.HeaderStyle = AreaHeaderStyle.Small;
            this.headerStrip2.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel2});
            this.headerStrip2.Location = new Point(0, 25);
            this.headerStrip2.Name = "headerStrip2";
            this.headerStrip2.Size = new Size(420, 19);
            this.headerStrip2.TabIndex = 1;
            this.headerStrip2.Text = "headerStrip2";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(368, 16);
            this.toolStripLabel2.Text = "Imports the rows of every active rule into CRM";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 54);
            this.label1.Name = "label1";
            this.label1.TabIndex = 2;
            this.label1.Text = "Importing";
            // 
            // RuleLabel
            // 
            this.RuleLabel.AutoSize = true;
            this.RuleLabel.Location = new Point(80, 54);
            this.RuleLabel.Name = "RuleLabel";
            this.RuleLabel.TabIndex = 3;
            // 
            // CountsListView
            // 
            this.CountsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.CountsListView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.CountsListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.CountsListView.Items.AddRange(new ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6});
            this.CountsListView.Location = new Point(13, 74);
            this.CountsListView.Name = "CountsListView";
            this.CountsListView.Size = new Size(394, 150);
            this.CountsListView.TabIndex = 4;
            this.CountsListView.UseCompatibleStateImageBehavior = false;
            this.CountsListView.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 130;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Current rule";
            this.columnHeader2.TextAlign = HorizontalAlignment.Right;
            this.columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Total";
            this.columnHeader3.TextAlign = HorizontalAlignment.Right;
            this.columnHeader3.Width = 120;
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new Point(13, 236);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.TabIndex = 5;
            this.StatusLabel.Text = "Importing...";
            // 
            // AbortButton
            // 
            this.AbortButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.AbortButton.Location = new Point(251, 262);
            this.AbortButton.Name = "AbortButton";
            this.AbortButton.Size = new Size(75, 23);
            this.AbortButton.TabIndex = 6;
            this.AbortButton.Text = "Abort";
            this.AbortButton.UseVisualStyleBackColor = true;
            this.AbortButton.Click += new System.EventHandler(this.AbortButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CloseButton.Enabled = false;
            this.CloseButton.Location = new Point(332, 262);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 23);
            this.CloseButton.TabIndex = 7;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // RunImportForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(420, 297);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.AbortButton);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.CountsListView);
            this.Controls.Add(this.RuleLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.headerStrip2);
            this.Controls.Add(this.headerStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RunImportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Run import";
            this.FormClosing += new FormClosingEventHandler(this.RunImportForm_FormClosing);
            this.Load += new System.EventHandler(this.RunImportForm_Load);
            this.headerStrip1.ResumeLayout(false);
            this.headerStrip1.PerformLayout();
            this.headerStrip2.ResumeLayout(false);
            this.headerStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private HeaderStrip headerStrip1;
        private ToolStripLabel toolStripLabel1;
        private HeaderStrip headerStrip2;
        private ToolStripLabel toolStripLabel2;
        private Label label1;
        private Label RuleLabel;
        private ListView CountsListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label StatusLabel;
        private Button AbortButton;
        private Button CloseButton;
    }
}

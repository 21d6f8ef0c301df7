namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;

    partial class RelationsPane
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerStrip1 = new HeaderStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.label1 = new Label();
            this.AttributeComboBox = new ComboBox();
            this.label2 = new Label();
            this.EntityComboBox = new ComboBox();
            this.label3 = new Label();
            this.LookupFieldComboBox = new ComboBox();
            this.label4 = new Label();
            this.SourceFieldComboBox = new ComboBox();
            this.AddButton = new Button();
            this.RemoveButton = new Button();
            this.RelationsListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.headerStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerStrip1
            // 
            this.headerStrip1.AutoSize = false;
            this.headerStrip1.Font = new Font("Tahoma", 8.25F);
            this.headerStrip1.ForeColor = Color.Black;
            this.headerStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.headerStrip1.HeaderStyle = AreaHeaderStyle.Small;
            this.headerStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1});
            this.headerStrip1.Location = new Point(0, 0);
            this.headerStrip1.Name = "headerStrip1";
            this.headerStrip1.Size = new Size(400, 19);
            this.headerStrip1.TabIndex = 0;
            this.headerStrip1.Text = "headerStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(300, 16);
            this.toolStripLabel1.Text = "Lookups filled with related records found by a source field";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 31);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "CRM attribute";
            // 
            // AttributeComboBox
            // 
            this.AttributeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.AttributeComboBox.DisplayMember = "ListName";
            this.AttributeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.AttributeComboBox.FormattingEnabled = true;
            this.AttributeComboBox.Location = new Point(110, 28);
            this.AttributeComboBox.Name = "AttributeComboBox";
            this.AttributeComboBox.Size = new Size(282, 21);
            this.AttributeComboBox.TabIndex = 2;
            this.AttributeComboBox.SelectedIndexChanged += new System.EventHandler(this.AttributeComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 58);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "Related entity";
            // 
            // EntityComboBox
            // 
            this.EntityComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.EntityComboBox.DisplayMember = "ReferencedEntity";
            this.EntityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.EntityComboBox.FormattingEnabled = true;
            this.EntityComboBox.Location = new Point(110, 55);
            this.EntityComboBox.Name = "EntityComboBox";
            this.EntityComboBox.Size = new Size(282, 21);
            this.EntityComboBox.TabIndex = 4;
            this.EntityComboBox.SelectedIndexChanged += new System.EventHandler(this.EntityComboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 85);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Look up by";
            // 
            // LookupFieldComboBox
            // 
            this.LookupFieldComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.LookupFieldComboBox.DisplayMember = "ListName";
            this.LookupFieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LookupFieldComboBox.FormattingEnabled = true;
            this.LookupFieldComboBox.Location = new Point(110, 82);
            this.LookupFieldComboBox.Name = "LookupFieldComboBox";
            this.LookupFieldComboBox.Size = new Size(282, 21);
            this.LookupFieldComboBox.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 112);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "Source field";
            // 
            // SourceFieldComboBox
            // 
            this.SourceFieldComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.SourceFieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SourceFieldComboBox.FormattingEnabled = true;
            this.SourceFieldComboBox.Location = new Point(110, 109);
            this.SourceFieldComboBox.Name = "SourceFieldComboBox";
            this.SourceFieldComboBox.Size = new Size(282, 21);
            this.SourceFieldComboBox.TabIndex = 8;
            // 
            // AddButton
            // 
            this.AddButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.AddButton.Location = new Point(236, 136);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new Size(75, 23);
            this.AddButton.TabIndex = 9;
            this.AddButton.Text = "Add";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.RemoveButton.Location = new Point(317, 136);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new Size(75, 23);
            this.RemoveButton.TabIndex = 10;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // RelationsListView
            // 
            this.RelationsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.RelationsListView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.RelationsListView.FullRowSelect = true;
            this.RelationsListView.HideSelection = false;
            this.RelationsListView.Location = new Point(8, 166);
            this.RelationsListView.Name = "RelationsListView";
            this.RelationsListView.Size = new Size(384, 126);
            this.RelationsListView.TabIndex = 11;
            this.RelationsListView.UseCompatibleStateImageBehavior = false;
            this.RelationsListView.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Source field";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "CRM attribute";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Entity";
            this.columnHeader3.Width = 80;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Look up by";
            this.columnHeader4.Width = 90;
            // 
            // RelationsPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.RelationsListView);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.SourceFieldComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.LookupFieldComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.EntityComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.AttributeComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.headerStrip1);
            this.Name = "RelationsPane";
            this.Size = new Size(400, 300);
            this.headerStrip1.ResumeLayout(false);
            this.headerStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private HeaderStrip headerStrip1;
        private ToolStripLabel toolStripLabel1;
        private Label label1;
        private ComboBox AttributeComboBox;
        private Label label2;
        private ComboBox EntityComboBox;
        private Label label3;
        private ComboBox LookupFieldComboBox;
        private Label label4;
        private ComboBox SourceFieldComboBox;
        private Button AddButton;
        private Button RemoveButton;
        private ListView RelationsListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
    }
}

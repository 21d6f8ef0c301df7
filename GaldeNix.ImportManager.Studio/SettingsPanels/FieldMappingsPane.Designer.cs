namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;

    partial class FieldMappingsPane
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
            this.SourceFieldComboBox = new ComboBox();
            this.label2 = new Label();
            this.AttributeComboBox = new ComboBox();
            this.IgnoreNullCheckBox = new CheckBox();
            this.AddButton = new Button();
            this.RemoveButton = new Button();
            this.MappingsListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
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
            this.toolStripLabel1.Text = "Which source field fills which CRM attribute";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 31);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Source field";
            // 
            // SourceFieldComboBox
            // 
            this.SourceFieldComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.SourceFieldComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.SourceFieldComboBox.FormattingEnabled = true;
            this.SourceFieldComboBox.Location = new Point(110, 28);
            this.SourceFieldComboBox.Name = "SourceFieldComboBox";
            this.SourceFieldComboBox.Size = new Size(282, 21);
            this.SourceFieldComboBox.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 58);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "CRM attribute";
            // 
            // AttributeComboBox
            // 
            this.AttributeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.AttributeComboBox.DisplayMember = "ListName";
            this.AttributeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.AttributeComboBox.FormattingEnabled = true;
            this.AttributeComboBox.Location = new Point(110, 55);
            this.AttributeComboBox.Name = "AttributeComboBox";
            this.AttributeComboBox.Size = new Size(282, 21);
            this.AttributeComboBox.TabIndex = 4;
            // 
            // IgnoreNullCheckBox
            // 
            this.IgnoreNullCheckBox.AutoSize = true;
            this.IgnoreNullCheckBox.Location = new Point(110, 84);
            this.IgnoreNullCheckBox.Name = "IgnoreNullCheckBox";
            this.IgnoreNullCheckBox.TabIndex = 5;
            this.IgnoreNullCheckBox.Text = "Ignore empty values";
            this.IgnoreNullCheckBox.UseVisualStyleBackColor = true;
            // 
            // AddButton
            // 
            this.AddButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.AddButton.Location = new Point(236, 80);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new Size(75, 23);
            this.AddButton.TabIndex = 6;
            this.AddButton.Text = "Add";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.RemoveButton.Location = new Point(317, 80);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new Size(75, 23);
            this.RemoveButton.TabIndex = 7;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // MappingsListView
            // 
            this.MappingsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MappingsListView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.MappingsListView.FullRowSelect = true;
            this.MappingsListView.HideSelection = false;
            this.MappingsListView.Location = new Point(8, 110);
            this.MappingsListView.Name = "MappingsListView";
            this.MappingsListView.Size = new Size(384, 182);
            this.MappingsListView.TabIndex = 8;
            this.MappingsListView.UseCompatibleStateImageBehavior = false;
            this.MappingsListView.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Source field";
            this.columnHeader1.Width = 140;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "CRM attribute";
            this.columnHeader2.Width = 140;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Ignore empty";
            this.columnHeader3.Width = 80;
            // 
            // FieldMappingsPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.MappingsListView);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.IgnoreNullCheckBox);
            this.Controls.Add(this.AttributeComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SourceFieldComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.headerStrip1);
            this.Name = "FieldMappingsPane";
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
        private ComboBox SourceFieldComboBox;
        private Label label2;
        private ComboBox AttributeComboBox;
        private CheckBox IgnoreNullCheckBox;
        private Button AddButton;
        private Button RemoveButton;
        private ListView MappingsListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
    }
}

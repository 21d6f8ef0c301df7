namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;

    partial class MatchCriteriasPane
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
            this.label3 = new Label();
            this.ComparerComboBox = new ComboBox();
            this.AddButton = new Button();
            this.RemoveButton = new Button();
            this.CriteriasListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.label4 = new Label();
            this.InsertFieldButton = new Button();
            this.AdvMatchStatementTextBox = new TextBox();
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
            this.toolStripLabel1.Text = "How a row finds the CRM record it updates";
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
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 85);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Comparer";
            // 
            // ComparerComboBox
            // 
            this.ComparerComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComparerComboBox.FormattingEnabled = true;
            this.ComparerComboBox.Location = new Point(110, 82);
            this.ComparerComboBox.Name = "ComparerComboBox";
            this.ComparerComboBox.Size = new Size(110, 21);
            this.ComparerComboBox.TabIndex = 6;
            // 
            // AddButton
            // 
            this.AddButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.AddButton.Location = new Point(236, 80);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new Size(75, 23);
            this.AddButton.TabIndex = 7;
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
            this.RemoveButton.TabIndex = 8;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // CriteriasListView
            // 
            this.CriteriasListView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.CriteriasListView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.CriteriasListView.FullRowSelect = true;
            this.CriteriasListView.HideSelection = false;
            this.CriteriasListView.Location = new Point(8, 110);
            this.CriteriasListView.Name = "CriteriasListView";
            this.CriteriasListView.Size = new Size(384, 100);
            this.CriteriasListView.TabIndex = 9;
            this.CriteriasListView.UseCompatibleStateImageBehavior = false;
            this.CriteriasListView.View = View.Details;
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
            this.columnHeader3.Text = "Comparer";
            this.columnHeader3.Width = 80;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 218);
            this.label4.Name = "label4";
            this.label4.TabIndex = 10;
            this.label4.Text = "Advanced match statement ({column} is a source field's value)";
            // 
            // InsertFieldButton
            // 
            this.InsertFieldButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.InsertFieldButton.Location = new Point(317, 213);
            this.InsertFieldButton.Name = "InsertFieldButton";
            this.InsertFieldButton.Size = new Size(75, 23);
            this.InsertFieldButton.TabIndex = 11;
            this.InsertFieldButton.Text = "Insert field";
            this.InsertFieldButton.UseVisualStyleBackColor = true;
            this.InsertFieldButton.Click += new System.EventHandler(this.InsertFieldButton_Click);
            // 
            // AdvMatchStatementTextBox
            // 
            this.AdvMatchStatementTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.AdvMatchStatementTextBox.Location = new Point(8, 240);
            this.AdvMatchStatementTextBox.Multiline = true;
            this.AdvMatchStatementTextBox.Name = "AdvMatchStatementTextBox";
            this.AdvMatchStatementTextBox.ScrollBars = ScrollBars.Vertical;
            this.AdvMatchStatementTextBox.Size = new Size(384, 52);
            this.AdvMatchStatementTextBox.TabIndex = 12;
            // 
            // MatchCriteriasPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.AdvMatchStatementTextBox);
            this.Controls.Add(this.InsertFieldButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.CriteriasListView);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.ComparerComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.AttributeComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SourceFieldComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.headerStrip1);
            this.Name = "MatchCriteriasPane";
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
        private Label label3;
        private ComboBox ComparerComboBox;
        private Button AddButton;
        private Button RemoveButton;
        private ListView CriteriasListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label label4;
        private Button InsertFieldButton;
        private TextBox AdvMatchStatementTextBox;
    }
}

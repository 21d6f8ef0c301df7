namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;

    partial class RulePane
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
            this.EntityLabel = new Label();
            this.label2 = new Label();
            this.SchemaNameLabel = new Label();
            this.MatchesGroupBox = new GroupBox();
            this.ErrorsGroupBox = new GroupBox();
            this.label3 = new Label();
            this.OneMatchComboBox = new ComboBox();
            this.label4 = new Label();
            this.TwoOrMoreMatchesComboBox = new ComboBox();
            this.label5 = new Label();
            this.NoMatchesComboBox = new ComboBox();
            this.label6 = new Label();
            this.LookupErrorComboBox = new ComboBox();
            this.label7 = new Label();
            this.PicklistErrorComboBox = new ComboBox();
            this.label8 = new Label();
            this.PropertyErrorComboBox = new ComboBox();
            this.headerStrip1.SuspendLayout();
            this.MatchesGroupBox.SuspendLayout();
            this.ErrorsGroupBox.SuspendLayout();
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
            this.toolStripLabel1.Text = "The entity of this rule, and what the import does on conflicts";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 30);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Entity";
            // 
            // EntityLabel
            // 
            this.EntityLabel.AutoSize = true;
            this.EntityLabel.Location = new Point(110, 30);
            this.EntityLabel.Name = "EntityLabel";
            this.EntityLabel.TabIndex = 2;
            this.EntityLabel.Text = "[Entity]";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 48);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "Schema Name";
            // 
            // SchemaNameLabel
            // 
            this.SchemaNameLabel.AutoSize = true;
            this.SchemaNameLabel.Location = new Point(110, 48);
            this.SchemaNameLabel.Name = "SchemaNameLabel";
            this.SchemaNameLabel.TabIndex = 4;
            this.SchemaNameLabel.Text = "[Schema Name]";
            // 
            // MatchesGroupBox
            // 
            this.MatchesGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.MatchesGroupBox.Controls.Add(this.OneMatchComboBox);
            this.MatchesGroupBox.Controls.Add(this.label3);
            this.MatchesGroupBox.Controls.Add(this.TwoOrMoreMatchesComboBox);
            this.MatchesGroupBox.Controls.Add(this.label4);
            this.MatchesGroupBox.Controls.Add(this.NoMatchesComboBox);
            this.MatchesGroupBox.Controls.Add(this.label5);
            this.MatchesGroupBox.Location = new Point(8, 72);
            this.MatchesGroupBox.Name = "MatchesGroupBox";
            this.MatchesGroupBox.Size = new Size(384, 104);
            this.MatchesGroupBox.TabIndex = 5;
            this.MatchesGroupBox.TabStop = false;
            this.MatchesGroupBox.Text = "Matches";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 25);
            this.label3.Name = "label3";
            this.label3.TabIndex = 0;
            this.label3.Text = "When one match is found";
            // 
            // OneMatchComboBox
            // 
            this.OneMatchComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.OneMatchComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.OneMatchComboBox.FormattingEnabled = true;
            this.OneMatchComboBox.Location = new Point(200, 22);
            this.OneMatchComboBox.Name = "OneMatchComboBox";
            this.OneMatchComboBox.Size = new Size(176, 21);
            this.OneMatchComboBox.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 52);
            this.label4.Name = "label4";
            this.label4.TabIndex = 2;
            this.label4.Text = "When two or more matches are found";
            // 
            // TwoOrMoreMatchesComboBox
            // 
            this.TwoOrMoreMatchesComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TwoOrMoreMatchesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TwoOrMoreMatchesComboBox.FormattingEnabled = true;
            this.TwoOrMoreMatchesComboBox.Location = new Point(200, 49);
            this.TwoOrMoreMatchesComboBox.Name = "TwoOrMoreMatchesComboBox";
            this.TwoOrMoreMatchesComboBox.Size = new Size(176, 21);
            this.TwoOrMoreMatchesComboBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(8, 79);
            this.label5.Name = "label5";
            this.label5.TabIndex = 4;
            this.label5.Text = "When no matches are found";
            // 
            // NoMatchesComboBox
            // 
            this.NoMatchesComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.NoMatchesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.NoMatchesComboBox.FormattingEnabled = true;
            this.NoMatchesComboBox.Location = new Point(200, 76);
            this.NoMatchesComboBox.Name = "NoMatchesComboBox";
            this.NoMatchesComboBox.Size = new Size(176, 21);
            this.NoMatchesComboBox.TabIndex = 5;
            // 
            // ErrorsGroupBox
            // 
            this.ErrorsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ErrorsGroupBox.Controls.Add(this.LookupErrorComboBox);
            this.ErrorsGroupBox.Controls.Add(this.label6);
            this.ErrorsGroupBox.Controls.Add(this.PicklistErrorComboBox);
            this.ErrorsGroupBox.Controls.Add(this.label7);
            this.ErrorsGroupBox.Controls.Add(this.PropertyErrorComboBox);
            this.ErrorsGroupBox.Controls.Add(this.label8);
            this.ErrorsGroupBox.Location = new Point(8, 184);
            this.ErrorsGroupBox.Name = "ErrorsGroupBox";
            this.ErrorsGroupBox.Size = new Size(384, 104);
            this.ErrorsGroupBox.TabIndex = 6;
            this.ErrorsGroupBox.TabStop = false;
            this.ErrorsGroupBox.Text = "Errors";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(8, 25);
            this.label6.Name = "label6";
            this.label6.TabIndex = 6;
            this.label6.Text = "On lookup errors";
            // 
            // LookupErrorComboBox
            // 
            this.LookupErrorComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.LookupErrorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LookupErrorComboBox.FormattingEnabled = true;
            this.LookupErrorComboBox.Location = new Point(200, 22);
            this.LookupErrorComboBox.Name = "LookupErrorComboBox";
            this.LookupErrorComboBox.Size = new Size(176, 21);
            this.LookupErrorComboBox.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(8, 52);
            this.label7.Name = "label7";
            this.label7.TabIndex = 8;
            this.label7.Text = "On picklist errors";
            // 
            // PicklistErrorComboBox
            // 
            this.PicklistErrorComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PicklistErrorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PicklistErrorComboBox.FormattingEnabled = true;
            this.PicklistErrorComboBox.Location = new Point(200, 49);
            this.PicklistErrorComboBox.Name = "PicklistErrorComboBox";
            this.PicklistErrorComboBox.Size = new Size(176, 21);
            this.PicklistErrorComboBox.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(8, 79);
            this.label8.Name = "label8";
            this.label8.TabIndex = 10;
            this.label8.Text = "On property errors";
            // 
            // PropertyErrorComboBox
            // 
            this.PropertyErrorComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PropertyErrorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PropertyErrorComboBox.FormattingEnabled = true;
            this.PropertyErrorComboBox.Location = new Point(200, 76);
            this.PropertyErrorComboBox.Name = "PropertyErrorComboBox";
            this.PropertyErrorComboBox.Size = new Size(176, 21);
            this.PropertyErrorComboBox.TabIndex = 11;
            // 
            // RulePane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ErrorsGroupBox);
            this.Controls.Add(this.MatchesGroupBox);
            this.Controls.Add(this.SchemaNameLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.EntityLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.headerStrip1);
            this.Name = "RulePane";
            this.Size = new Size(400, 300);
            this.headerStrip1.ResumeLayout(false);
            this.headerStrip1.PerformLayout();
            this.MatchesGroupBox.ResumeLayout(false);
            this.MatchesGroupBox.PerformLayout();
            this.ErrorsGroupBox.ResumeLayout(false);
            this.ErrorsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private HeaderStrip headerStrip1;
        private ToolStripLabel toolStripLabel1;
        private Label label1;
        private Label EntityLabel;
        private Label label2;
        private Label SchemaNameLabel;
        private GroupBox MatchesGroupBox;
        private GroupBox ErrorsGroupBox;
        private Label label3;
        private ComboBox OneMatchComboBox;
        private Label label4;
        private ComboBox TwoOrMoreMatchesComboBox;
        private Label label5;
        private ComboBox NoMatchesComboBox;
        private Label label6;
        private ComboBox LookupErrorComboBox;
        private Label label7;
        private ComboBox PicklistErrorComboBox;
        private Label label8;
        private ComboBox PropertyErrorComboBox;
    }
}

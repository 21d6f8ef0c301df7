namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;

    partial class OwnerPane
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
            this.OwnerTypeComboBox = new ComboBox();
            this.label2 = new Label();
            this.OwnerColumnComboBox = new ComboBox();
            this.label3 = new Label();
            this.OwnerFieldComboBox = new ComboBox();
            this.label4 = new Label();
            this.LogicalUserComboBox = new ComboBox();
            this.label5 = new Label();
            this.OwnerFilterComboBox = new ComboBox();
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
            this.toolStripLabel1.Text = "Who owns the imported records";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 31);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Owner";
            // 
            // OwnerTypeComboBox
            // 
            this.OwnerTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.OwnerTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.OwnerTypeComboBox.FormattingEnabled = true;
            this.OwnerTypeComboBox.Location = new Point(110, 28);
            this.OwnerTypeComboBox.Name = "OwnerTypeComboBox";
            this.OwnerTypeComboBox.Size = new Size(282, 21);
            this.OwnerTypeComboBox.TabIndex = 2;
            this.OwnerTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OwnerTypeComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 58);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "Source field";
            // 
            // OwnerColumnComboBox
            // 
            this.OwnerColumnComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.OwnerColumnComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            this.OwnerColumnComboBox.FormattingEnabled = true;
            this.OwnerColumnComboBox.Location = new Point(110, 55);
            this.OwnerColumnComboBox.Name = "OwnerColumnComboBox";
            this.OwnerColumnComboBox.Size = new Size(282, 21);
            this.OwnerColumnComboBox.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 85);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Find owner by";
            // 
            // OwnerFieldComboBox
            // 
            this.OwnerFieldComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.OwnerFieldComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            this.OwnerFieldComboBox.FormattingEnabled = true;
            this.OwnerFieldComboBox.Location = new Point(110, 82);
            this.OwnerFieldComboBox.Name = "OwnerFieldComboBox";
            this.OwnerFieldComboBox.Size = new Size(282, 21);
            this.OwnerFieldComboBox.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 112);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "Relation";
            // 
            // LogicalUserComboBox
            // 
            this.LogicalUserComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.LogicalUserComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            this.LogicalUserComboBox.FormattingEnabled = true;
            this.LogicalUserComboBox.Location = new Point(110, 109);
            this.LogicalUserComboBox.Name = "LogicalUserComboBox";
            this.LogicalUserComboBox.Size = new Size(282, 21);
            this.LogicalUserComboBox.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(8, 139);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "Set the owner";
            // 
            // OwnerFilterComboBox
            // 
            this.OwnerFilterComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.OwnerFilterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.OwnerFilterComboBox.FormattingEnabled = true;
            this.OwnerFilterComboBox.Location = new Point(110, 136);
            this.OwnerFilterComboBox.Name = "OwnerFilterComboBox";
            this.OwnerFilterComboBox.Size = new Size(282, 21);
            this.OwnerFilterComboBox.TabIndex = 10;
            // 
            // OwnerPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.OwnerFilterComboBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.LogicalUserComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.OwnerFieldComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.OwnerColumnComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.OwnerTypeComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.headerStrip1);
            this.Name = "OwnerPane";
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
        private ComboBox OwnerTypeComboBox;
        private Label label2;
        private ComboBox OwnerColumnComboBox;
        private Label label3;
        private ComboBox OwnerFieldComboBox;
        private Label label4;
        private ComboBox LogicalUserComboBox;
        private Label label5;
        private ComboBox OwnerFilterComboBox;
    }
}

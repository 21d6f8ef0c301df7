namespace GaldeNix.ImportManager.Studio
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;

    partial class SettingsForm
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
            this.headerStrip1 = new HeaderStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.headerStrip2 = new HeaderStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.CrmUrlTextBox = new TextBox();
            this.groupBox2 = new GroupBox();
            this.label2 = new Label();
            this.SqlServerTextBox = new TextBox();
            this.label3 = new Label();
            this.SqlCatalogTextBox = new TextBox();
            this.OkButton = new Button();
            this.CancelSettingsButton = new Button();
            this.headerStrip1.SuspendLayout();
            this.headerStrip2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this.headerStrip1.Size = new Size(424, 25);
            this.headerStrip1.TabIndex = 0;
            this.headerStrip1.Text = "headerStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(72, 22);
            this.toolStripLabel1.Text = "Settings";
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
            this.headerStrip2.Size = new Size(424, 19);
            this.headerStrip2.TabIndex = 1;
            this.headerStrip2.Text = "headerStrip2";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(280, 16);
            this.toolStripLabel2.Text = "The CRM server and its SQL Server database";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.CrmUrlTextBox);
            this.groupBox1.Location = new Point(12, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(400, 56);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "CRM";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "CRM URL";
            // 
            // CrmUrlTextBox
            // 
            this.CrmUrlTextBox.Location = new Point(100, 22);
            this.CrmUrlTextBox.Name = "CrmUrlTextBox";
            this.CrmUrlTextBox.Size = new Size(290, 20);
            this.CrmUrlTextBox.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.SqlServerTextBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.SqlCatalogTextBox);
            this.groupBox2.Location = new Point(12, 118);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(400, 82);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "SQL Server";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 25);
            this.label2.Name = "label2";
            this.label2.Size = new Size(38, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Server";
            // 
            // SqlServerTextBox
            // 
            this.SqlServerTextBox.Location = new Point(100, 22);
            this.SqlServerTextBox.Name = "SqlServerTextBox";
            this.SqlServerTextBox.Size = new Size(290, 20);
            this.SqlServerTextBox.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 51);
            this.label3.Name = "label3";
            this.label3.Size = new Size(43, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Catalog";
            // 
            // SqlCatalogTextBox
            // 
            this.SqlCatalogTextBox.Location = new Point(100, 48);
            this.SqlCatalogTextBox.Name = "SqlCatalogTextBox";
            this.SqlCatalogTextBox.Size = new Size(290, 20);
            this.SqlCatalogTextBox.TabIndex = 3;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OkButton.Location = new Point(256, 212);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new Size(75, 23);
            this.OkButton.TabIndex = 4;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelSettingsButton
            // 
            this.CancelSettingsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CancelSettingsButton.Location = new Point(337, 212);
            this.CancelSettingsButton.Name = "CancelSettingsButton";
            this.CancelSettingsButton.Size = new Size(75, 23);
            this.CancelSettingsButton.TabIndex = 5;
            this.CancelSettingsButton.Text = "Cancel";
            this.CancelSettingsButton.UseVisualStyleBackColor = true;
            this.CancelSettingsButton.Click += new System.EventHandler(this.CancelSettingsButton_Click);
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelSettingsButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(424, 247);
            this.Controls.Add(this.CancelSettingsButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.headerStrip2);
            this.Controls.Add(this.headerStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.headerStrip1.ResumeLayout(false);
            this.headerStrip1.PerformLayout();
            this.headerStrip2.ResumeLayout(false);
            this.headerStrip2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private HeaderStrip headerStrip1;
        private ToolStripLabel toolStripLabel1;
        private HeaderStrip headerStrip2;
        private ToolStripLabel toolStripLabel2;
        private GroupBox groupBox1;
        private Label label1;
        private TextBox CrmUrlTextBox;
        private GroupBox groupBox2;
        private Label label2;
        private TextBox SqlServerTextBox;
        private Label label3;
        private TextBox SqlCatalogTextBox;
        private Button OkButton;
        private Button CancelSettingsButton;
    }
}

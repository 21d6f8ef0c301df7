namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;

    partial class PluginPane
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
            // The plug-in's control belongs to the plug-in and outlives this pane.
            if (disposing)
                SettingsGroupBox.Controls.Clear();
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
            this.PluginNameLabel = new Label();
            this.label2 = new Label();
            this.PluginVersionLabel = new Label();
            this.label3 = new Label();
            this.PluginCompanyLabel = new Label();
            this.label4 = new Label();
            this.PluginWebsiteLinkLabel = new LinkLabel();
            this.label5 = new Label();
            this.PluginDescriptionLabel = new Label();
            this.SettingsGroupBox = new GroupBox();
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
            this.toolStripLabel1.Text = "The datasource this rule reads its rows from";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 31);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Name";
            // 
            // PluginNameLabel
            // 
            this.PluginNameLabel.AutoSize = true;
            this.PluginNameLabel.Location = new Point(80, 31);
            this.PluginNameLabel.Name = "PluginNameLabel";
            this.PluginNameLabel.TabIndex = 2;
            this.PluginNameLabel.Text = "[Name]";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 46);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "Version";
            // 
            // PluginVersionLabel
            // 
            this.PluginVersionLabel.AutoSize = true;
            this.PluginVersionLabel.Location = new Point(80, 46);
            this.PluginVersionLabel.Name = "PluginVersionLabel";
            this.PluginVersionLabel.TabIndex = 4;
            this.PluginVersionLabel.Text = "[Version]";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(200, 31);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Company";
            // 
            // PluginCompanyLabel
            // 
            this.PluginCompanyLabel.AutoSize = true;
            this.PluginCompanyLabel.Location = new Point(270, 31);
            this.PluginCompanyLabel.Name = "PluginCompanyLabel";
            this.PluginCompanyLabel.TabIndex = 6;
            this.PluginCompanyLabel.Text = "[Company]";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(200, 46);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "Website";
            // 
            // PluginWebsiteLinkLabel
            // 
            this.PluginWebsiteLinkLabel.AutoSize = true;
            this.PluginWebsiteLinkLabel.Location = new Point(270, 46);
            this.PluginWebsiteLinkLabel.Name = "PluginWebsiteLinkLabel";
            this.PluginWebsiteLinkLabel.TabIndex = 8;
            this.PluginWebsiteLinkLabel.Text = "[Website]";
            this.PluginWebsiteLinkLabel.TabStop = true;
            this.PluginWebsiteLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.PluginWebsiteLinkLabel_LinkClicked);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(8, 61);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "Description";
            // 
            // PluginDescriptionLabel
            // 
            this.PluginDescriptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.PluginDescriptionLabel.Location = new Point(80, 61);
            this.PluginDescriptionLabel.Name = "PluginDescriptionLabel";
            this.PluginDescriptionLabel.Size = new Size(312, 26);
            this.PluginDescriptionLabel.TabIndex = 10;
            this.PluginDescriptionLabel.Text = "[Description]";
            // 
            // SettingsGroupBox
            // 
            this.SettingsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.SettingsGroupBox.Location = new Point(8, 92);
            this.SettingsGroupBox.Name = "SettingsGroupBox";
            this.SettingsGroupBox.Size = new Size(384, 200);
            this.SettingsGroupBox.TabIndex = 11;
            this.SettingsGroupBox.TabStop = false;
            this.SettingsGroupBox.Text = "Settings";
            // 
            // PluginPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.SettingsGroupBox);
            this.Controls.Add(this.PluginDescriptionLabel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.PluginWebsiteLinkLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.PluginCompanyLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.PluginVersionLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.PluginNameLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.headerStrip1);
            this.Name = "PluginPane";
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
        private Label PluginNameLabel;
        private Label label2;
        private Label PluginVersionLabel;
        private Label label3;
        private Label PluginCompanyLabel;
        private Label label4;
        private LinkLabel PluginWebsiteLinkLabel;
        private Label label5;
        private Label PluginDescriptionLabel;
        private GroupBox SettingsGroupBox;
    }
}

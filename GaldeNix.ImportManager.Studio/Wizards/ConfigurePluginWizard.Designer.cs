namespace GaldeNix.ImportManager.Studio.Wizards
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;

    partial class ConfigurePluginWizard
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
            // The plugin's control belongs to the plugin and outlives this wizard.
            if (disposing)
                PluginGroupBox.Controls.Clear();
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
            this.PluginGroupBox = new GroupBox();
            this.FinishButton = new Button();
            this.CancelWizardButton = new Button();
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
            this.headerStrip1.Size = new Size(559, 25);
            this.headerStrip1.TabIndex = 0;
            this.headerStrip1.Text = "headerStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(184, 22);
            this.toolStripLabel1.Text = "New Import rule wizard";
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
            this.headerStrip2.Size = new Size(559, 19);
            this.headerStrip2.TabIndex = 1;
            this.headerStrip2.Text = "headerStrip2";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(368, 16);
            this.toolStripLabel2.Text = "Tell the datasource where to read the rows of the new import rule from";
            // 
            // PluginGroupBox
            // 
            this.PluginGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.PluginGroupBox.Location = new Point(13, 50);
            this.PluginGroupBox.Name = "PluginGroupBox";
            this.PluginGroupBox.Size = new Size(534, 306);
            this.PluginGroupBox.TabIndex = 2;
            this.PluginGroupBox.TabStop = false;
            this.PluginGroupBox.Text = "Datasource settings";
            // 
            // FinishButton
            // 
            this.FinishButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.FinishButton.Location = new Point(472, 362);
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.Size = new Size(75, 23);
            this.FinishButton.TabIndex = 4;
            this.FinishButton.Text = "Finish";
            this.FinishButton.UseVisualStyleBackColor = true;
            this.FinishButton.Click += new System.EventHandler(this.FinishButton_Click);
            // 
            // CancelWizardButton
            // 
            this.CancelWizardButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CancelWizardButton.Location = new Point(391, 362);
            this.CancelWizardButton.Name = "CancelWizardButton";
            this.CancelWizardButton.Size = new Size(75, 23);
            this.CancelWizardButton.TabIndex = 3;
            this.CancelWizardButton.Text = "Cancel";
            this.CancelWizardButton.UseVisualStyleBackColor = true;
            this.CancelWizardButton.Click += new System.EventHandler(this.CancelWizardButton_Click);
            // 
            // ConfigurePluginWizard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(559, 397);
            this.Controls.Add(this.CancelWizardButton);
            this.Controls.Add(this.FinishButton);
            this.Controls.Add(this.PluginGroupBox);
            this.Controls.Add(this.headerStrip2);
            this.Controls.Add(this.headerStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurePluginWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "New Import rule Wizard";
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
        private GroupBox PluginGroupBox;
        private Button FinishButton;
        private Button CancelWizardButton;
    }
}

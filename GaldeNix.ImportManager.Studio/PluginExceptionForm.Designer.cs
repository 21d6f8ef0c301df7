namespace GaldeNix.ImportManager.Studio
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;
    using GaldeNix.ImportManager.Studio.Properties;

    partial class PluginExceptionForm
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
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.MethodLabel = new Label();
            this.label2 = new Label();
            this.PluginNameLabel = new Label();
            this.label3 = new Label();
            this.PluginVersionLabel = new Label();
            this.label4 = new Label();
            this.MessageLabel = new Label();
            this.DetailsTextBox = new TextBox();
            this.CloseButton = new Button();
            this.headerStrip1.SuspendLayout();
            this.headerStrip2.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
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
            this.headerStrip1.Size = new Size(460, 25);
            this.headerStrip1.TabIndex = 0;
            this.headerStrip1.Text = "headerStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(184, 22);
            this.toolStripLabel1.Text = "Datasource error";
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
            this.headerStrip2.Size = new Size(460, 19);
            this.headerStrip2.TabIndex = 1;
            this.headerStrip2.Text = "headerStrip2";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(368, 16);
            this.toolStripLabel2.Text = "The datasource plugin failed and the import has stopped";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.Error;
            this.pictureBox1.Location = new Point(13, 56);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(16, 16);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(40, 56);
            this.label1.Name = "label1";
            this.label1.TabIndex = 3;
            this.label1.Text = "Method";
            // 
            // MethodLabel
            // 
            this.MethodLabel.AutoSize = true;
            this.MethodLabel.Location = new Point(110, 56);
            this.MethodLabel.Name = "MethodLabel";
            this.MethodLabel.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(40, 72);
            this.label2.Name = "label2";
            this.label2.TabIndex = 5;
            this.label2.Text = "Plugin";
            // 
            // PluginNameLabel
            // 
            this.PluginNameLabel.AutoSize = true;
            this.PluginNameLabel.Location = new Point(110, 72);
            this.PluginNameLabel.Name = "PluginNameLabel";
            this.PluginNameLabel.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(40, 88);
            this.label3.Name = "label3";
            this.label3.TabIndex = 7;
            this.label3.Text = "Version";
            // 
            // PluginVersionLabel
            // 
            this.PluginVersionLabel.AutoSize = true;
            this.PluginVersionLabel.Location = new Point(110, 88);
            this.PluginVersionLabel.Name = "PluginVersionLabel";
            this.PluginVersionLabel.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(40, 104);
            this.label4.Name = "label4";
            this.label4.TabIndex = 9;
            this.label4.Text = "Message";
            // 
            // MessageLabel
            // 
            this.MessageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.MessageLabel.Location = new Point(110, 104);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new Size(337, 30);
            this.MessageLabel.TabIndex = 10;
            // 
            // DetailsTextBox
            // 
            this.DetailsTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.DetailsTextBox.Location = new Point(13, 140);
            this.DetailsTextBox.Multiline = true;
            this.DetailsTextBox.Name = "DetailsTextBox";
            this.DetailsTextBox.ReadOnly = true;
            this.DetailsTextBox.ScrollBars = ScrollBars.Both;
            this.DetailsTextBox.Size = new Size(434, 140);
            this.DetailsTextBox.TabIndex = 11;
            this.DetailsTextBox.WordWrap = false;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CloseButton.DialogResult = DialogResult.OK;
            this.CloseButton.Location = new Point(372, 288);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 23);
            this.CloseButton.TabIndex = 12;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // PluginExceptionForm
            // 
            this.AcceptButton = this.CloseButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(460, 320);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.DetailsTextBox);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.PluginVersionLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.PluginNameLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.MethodLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.headerStrip2);
            this.Controls.Add(this.headerStrip1);
            this.MinimizeBox = false;
            this.Name = "PluginExceptionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Datasource error";
            this.headerStrip1.ResumeLayout(false);
            this.headerStrip1.PerformLayout();
            this.headerStrip2.ResumeLayout(false);
            this.headerStrip2.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private HeaderStrip headerStrip1;
        private ToolStripLabel toolStripLabel1;
        private HeaderStrip headerStrip2;
        private ToolStripLabel toolStripLabel2;
        private PictureBox pictureBox1;
        private Label label1;
        private Label MethodLabel;
        private Label label2;
        private Label PluginNameLabel;
        private Label label3;
        private Label PluginVersionLabel;
        private Label label4;
        private Label MessageLabel;
        private TextBox DetailsTextBox;
        private Button CloseButton;
    }
}

namespace GaldeNix.ImportManager.Plugins.TextFile
{
    partial class TextFileSettingsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.FileNameTextBox = new System.Windows.Forms.TextBox();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.DelimiterComboBox = new System.Windows.Forms.ComboBox();
            this.FirstRowHeadersCheckBox = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "File:";
            // 
            // FileNameTextBox
            // 
            this.FileNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FileNameTextBox.Location = new System.Drawing.Point(70, 6);
            this.FileNameTextBox.Name = "FileNameTextBox";
            this.FileNameTextBox.Size = new System.Drawing.Size(290, 20);
            this.FileNameTextBox.TabIndex = 1;
            this.FileNameTextBox.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // BrowseButton
            // 
            this.BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseButton.Location = new System.Drawing.Point(366, 4);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(31, 23);
            this.BrowseButton.TabIndex = 2;
            this.BrowseButton.Text = "...";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Delimiter:";
            // 
            // DelimiterComboBox
            // 
            this.DelimiterComboBox.FormattingEnabled = true;
            this.DelimiterComboBox.Items.AddRange(new object[] {
            ";",
            ",",
            "Tab",
            "|"});
            this.DelimiterComboBox.Location = new System.Drawing.Point(70, 33);
            this.DelimiterComboBox.Name = "DelimiterComboBox";
            this.DelimiterComboBox.Size = new System.Drawing.Size(80, 21);
            this.DelimiterComboBox.TabIndex = 4;
            this.DelimiterComboBox.TextChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // FirstRowHeadersCheckBox
            // 
            this.FirstRowHeadersCheckBox.AutoSize = true;
            this.FirstRowHeadersCheckBox.Location = new System.Drawing.Point(70, 60);
            this.FirstRowHeadersCheckBox.Name = "FirstRowHeadersCheckBox";
            this.FirstRowHeadersCheckBox.Size = new System.Drawing.Size(180, 17);
            this.FirstRowHeadersCheckBox.TabIndex = 5;
            this.FirstRowHeadersCheckBox.Text = "First row holds the column names";
            this.FirstRowHeadersCheckBox.UseVisualStyleBackColor = true;
            this.FirstRowHeadersCheckBox.CheckedChanged += new System.EventHandler(this.Setting_Changed);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Text files (*.txt;*.csv)|*.txt;*.csv|All files (*.*)|*.*";
            this.openFileDialog1.Title = "Select the text file to import";
            // 
            // TextFileSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FileNameTextBox);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DelimiterComboBox);
            this.Controls.Add(this.FirstRowHeadersCheckBox);
            this.Name = "TextFileSettingsControl";
            this.Size = new System.Drawing.Size(400, 85);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox FileNameTextBox;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox DelimiterComboBox;
        private System.Windows.Forms.CheckBox FirstRowHeadersCheckBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}

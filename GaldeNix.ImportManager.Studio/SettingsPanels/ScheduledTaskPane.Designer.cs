namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Samples;

    partial class ScheduledTaskPane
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
            this.StartDatePicker = new DateTimePicker();
            this.label2 = new Label();
            this.StartTimePicker = new DateTimePicker();
            this.label3 = new Label();
            this.ScheduleComboBox = new ComboBox();
            this.RegisterButton = new Button();
            this.RemoveButton = new Button();
            this.StatusLabel = new Label();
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
            this.toolStripLabel1.Text = "When the task scheduler runs this task";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 31);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Start date";
            // 
            // StartDatePicker
            // 
            this.StartDatePicker.Format = DateTimePickerFormat.Short;
            this.StartDatePicker.Location = new Point(110, 28);
            this.StartDatePicker.Name = "StartDatePicker";
            this.StartDatePicker.Size = new Size(150, 20);
            this.StartDatePicker.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 58);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "Start time";
            // 
            // StartTimePicker
            // 
            this.StartTimePicker.Format = DateTimePickerFormat.Time;
            this.StartTimePicker.Location = new Point(110, 55);
            this.StartTimePicker.Name = "StartTimePicker";
            this.StartTimePicker.ShowUpDown = true;
            this.StartTimePicker.Size = new Size(150, 20);
            this.StartTimePicker.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 85);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Run";
            // 
            // ScheduleComboBox
            // 
            this.ScheduleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ScheduleComboBox.FormattingEnabled = true;
            this.ScheduleComboBox.Location = new Point(110, 82);
            this.ScheduleComboBox.Name = "ScheduleComboBox";
            this.ScheduleComboBox.Size = new Size(150, 21);
            this.ScheduleComboBox.TabIndex = 6;
            // 
            // RegisterButton
            // 
            this.RegisterButton.Location = new Point(110, 112);
            this.RegisterButton.Name = "RegisterButton";
            this.RegisterButton.Size = new Size(75, 23);
            this.RegisterButton.TabIndex = 7;
            this.RegisterButton.Text = "Register";
            this.RegisterButton.UseVisualStyleBackColor = true;
            this.RegisterButton.Click += new System.EventHandler(this.RegisterButton_Click);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Location = new Point(191, 112);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new Size(75, 23);
            this.RemoveButton.TabIndex = 8;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new Point(8, 145);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.TabIndex = 9;
            // 
            // ScheduledTaskPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.RegisterButton);
            this.Controls.Add(this.ScheduleComboBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.StartTimePicker);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.StartDatePicker);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.headerStrip1);
            this.Name = "ScheduledTaskPane";
            this.Size = new Size(400, 300);
            this.Load += new System.EventHandler(this.ScheduledTaskPane_Load);
            this.headerStrip1.ResumeLayout(false);
            this.headerStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private HeaderStrip headerStrip1;
        private ToolStripLabel toolStripLabel1;
        private Label label1;
        private DateTimePicker StartDatePicker;
        private Label label2;
        private DateTimePicker StartTimePicker;
        private Label label3;
        private ComboBox ScheduleComboBox;
        private Button RegisterButton;
        private Button RemoveButton;
        private Label StatusLabel;
    }
}

namespace GaldeNix.ImportManager.Studio
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class MainForm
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
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.NewRuleSetMenuItem = new ToolStripMenuItem();
            this.OpenMenuItem = new ToolStripMenuItem();
            this.SaveMenuItem = new ToolStripMenuItem();
            this.SaveAsMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.NewScheduledTaskMenuItem = new ToolStripMenuItem();
            this.OpenScheduledTaskMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.SettingsMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.ExitMenuItem = new ToolStripMenuItem();
            this.MessageListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.splitter1 = new Splitter();
            this.OpenRuleSetDialog = new OpenFileDialog();
            this.SaveRuleSetDialog = new SaveFileDialog();
            this.OpenScheduledTaskDialog = new OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(892, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.NewRuleSetMenuItem,
            this.OpenMenuItem,
            this.SaveMenuItem,
            this.SaveAsMenuItem,
            this.toolStripSeparator1,
            this.NewScheduledTaskMenuItem,
            this.OpenScheduledTaskMenuItem,
            this.toolStripSeparator2,
            this.SettingsMenuItem,
            this.toolStripSeparator3,
            this.ExitMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // NewRuleSetMenuItem
            // 
            this.NewRuleSetMenuItem.Name = "NewRuleSetMenuItem";
            this.NewRuleSetMenuItem.Size = new Size(196, 22);
            this.NewRuleSetMenuItem.Text = "New rule set";
            this.NewRuleSetMenuItem.ShortcutKeys = Keys.Control | Keys.N;
            this.NewRuleSetMenuItem.Click += new System.EventHandler(this.NewRuleSetMenuItem_Click);
            // 
            // OpenMenuItem
            // 
            this.OpenMenuItem.Name = "OpenMenuItem";
            this.OpenMenuItem.Size = new Size(196, 22);
            this.OpenMenuItem.Text = "Open...";
            this.OpenMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            this.OpenMenuItem.Click += new System.EventHandler(this.OpenMenuItem_Click);
            // 
            // SaveMenuItem
            // 
            this.SaveMenuItem.Name = "SaveMenuItem";
            this.SaveMenuItem.Size = new Size(196, 22);
            this.SaveMenuItem.Text = "Save";
            this.SaveMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            this.SaveMenuItem.Click += new System.EventHandler(this.SaveMenuItem_Click);
            // 
            // SaveAsMenuItem
            // 
            this.SaveAsMenuItem.Name = "SaveAsMenuItem";
            this.SaveAsMenuItem.Size = new Size(196, 22);
            this.SaveAsMenuItem.Text = "Save as...";
            this.SaveAsMenuItem.Click += new System.EventHandler(this.SaveAsMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(193, 6);
            // 
            // NewScheduledTaskMenuItem
            // 
            this.NewScheduledTaskMenuItem.Name = "NewScheduledTaskMenuItem";
            this.NewScheduledTaskMenuItem.Size = new Size(196, 22);
            this.NewScheduledTaskMenuItem.Text = "New scheduled task...";
            this.NewScheduledTaskMenuItem.Click += new System.EventHandler(this.NewScheduledTaskMenuItem_Click);
            // 
            // OpenScheduledTaskMenuItem
            // 
            this.OpenScheduledTaskMenuItem.Name = "OpenScheduledTaskMenuItem";
            this.OpenScheduledTaskMenuItem.Size = new Size(196, 22);
            this.OpenScheduledTaskMenuItem.Text = "Open scheduled task...";
            this.OpenScheduledTaskMenuItem.Click += new System.EventHandler(this.OpenScheduledTaskMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(193, 6);
            // 
            // SettingsMenuItem
            // 
            this.SettingsMenuItem.Name = "SettingsMenuItem";
            this.SettingsMenuItem.Size = new Size(196, 22);
            this.SettingsMenuItem.Text = "Settings...";
            this.SettingsMenuItem.Click += new System.EventHandler(this.SettingsMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(193, 6);
            // 
            // ExitMenuItem
            // 
            this.ExitMenuItem.Name = "ExitMenuItem";
            this.ExitMenuItem.Size = new Size(196, 22);
            this.ExitMenuItem.Text = "Exit";
            this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // MessageListView
            // 
            this.MessageListView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.MessageListView.Dock = DockStyle.Bottom;
            this.MessageListView.FullRowSelect = true;
            this.MessageListView.Location = new Point(0, 496);
            this.MessageListView.Name = "MessageListView";
            this.MessageListView.Size = new Size(892, 150);
            this.MessageListView.TabIndex = 2;
            this.MessageListView.UseCompatibleStateImageBehavior = false;
            this.MessageListView.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Time";
            this.columnHeader1.Width = 130;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Row";
            this.columnHeader2.Width = 50;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Rule";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Message";
            this.columnHeader4.Width = 500;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Type";
            this.columnHeader5.Width = 80;
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Bottom;
            this.splitter1.Location = new Point(0, 493);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(892, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // OpenRuleSetDialog
            // 
            this.OpenRuleSetDialog.Filter = "Rule sets (*.imc)|*.imc";
            // 
            // SaveRuleSetDialog
            // 
            this.SaveRuleSetDialog.DefaultExt = "imc";
            this.SaveRuleSetDialog.Filter = "Rule sets (*.imc)|*.imc";
            // 
            // OpenScheduledTaskDialog
            // 
            this.OpenScheduledTaskDialog.FileName = "Task.imc";
            this.OpenScheduledTaskDialog.Filter = "Scheduled tasks (Task.imc)|Task.imc";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(892, 646);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.MessageListView);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "ImportManager Studio 2006";
            this.WindowState = FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem NewRuleSetMenuItem;
        private ToolStripMenuItem OpenMenuItem;
        private ToolStripMenuItem SaveMenuItem;
        private ToolStripMenuItem SaveAsMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem NewScheduledTaskMenuItem;
        private ToolStripMenuItem OpenScheduledTaskMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem SettingsMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem ExitMenuItem;
        private ListView MessageListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private Splitter splitter1;
        private OpenFileDialog OpenRuleSetDialog;
        private SaveFileDialog SaveRuleSetDialog;
        private OpenFileDialog OpenScheduledTaskDialog;
    }
}

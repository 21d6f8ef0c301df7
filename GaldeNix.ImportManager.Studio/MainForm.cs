using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GaldeNix.ImportManager.Core;
using GaldeNix.ImportManager.Studio.BusinessLogic;

namespace GaldeNix.ImportManager.Studio
{
    /// <summary>
    /// The MDI parent holding one ChildForm per open rule set or scheduled task, with the
    /// messages of the current import or validation listed at the bottom.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the MainForm class and listens for new import engines,
        /// as each run creates its own.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            ImportExecutionManager.Instance.ImportEngineChanged += new EventHandler(ImportEngineChanged);
        }

        /// <summary>
        /// Gets the folder holding the scheduled task with the given tag, beside the program.
        /// </summary>
        public static string ScheduledTaskPath(string ScheduledTaskTag)
        {
            return Application.StartupPath + "\\ScheduledTasks\\" + ScheduledTaskTag + "\\";
        }

        #region Messages

        private void ImportEngineChanged(object sender, EventArgs e)
        {
            ImportExecutionManager.Instance.ImportEngine.MessageCreated += new EventHandler<MessageEventArgs>(MessageCreated);
            this.BeginInvoke((MethodInvoker)delegate { this.MessageListView.Items.Clear(); });
        }

        /// <summary>
        /// Engines raise messages on their worker thread, so the row is added on the UI thread.
        /// </summary>
        private void MessageCreated(object sender, MessageEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<MessageEventArgs>(MessageCreated), new object[] { sender, e });
                return;
            }

            ListViewItem item = new ListViewItem(e.Time.ToString("s"));
            item.SubItems.Add(e.RowNumber.ToString());
            item.SubItems.Add(e.Rule == null ? "" : e.Rule.ImportObjectTypeName);
            item.SubItems.Add(e.Message);
            item.SubItems.Add(e.Type.ToString());
            this.MessageListView.Items.Add(item);
            item.EnsureVisible();
        }

        #endregion

        #region Rule sets

        private ChildForm CreateChildForm(ImportRuleSet RuleSet)
        {
            ChildForm childForm = new ChildForm();
            childForm.RuleSet = RuleSet;
            childForm.MdiParent = this;
            return childForm;
        }

        private ImportRuleSet LoadRuleSet(string FilePath)
        {
            List<string> missingFiles;
            List<string> missingDlls;
            ImportRuleSet ruleSet = PersistenceManager.LoadFromDisk(FilePath, out missingFiles, out missingDlls);
            if (missingFiles.Count > 0)
                MessageBox.Show(string.Join(Environment.NewLine, missingFiles.ToArray()), "ImportManager Studio 2006",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return ruleSet;
        }

        private void NewRuleSetMenuItem_Click(object sender, EventArgs e)
        {
            ImportRuleSet ruleSet = new ImportRuleSet();
            ruleSet.Name = "New rule set";
            this.CreateChildForm(ruleSet).Show();
        }

        private void OpenMenuItem_Click(object sender, EventArgs e)
        {
            if (this.OpenRuleSetDialog.ShowDialog() == DialogResult.OK)
            {
                ChildForm childForm = this.CreateChildForm(this.LoadRuleSet(this.OpenRuleSetDialog.FileName));
                childForm.FilePath = this.OpenRuleSetDialog.FileName;
                childForm.Show();
            }
        }

        private void SaveMenuItem_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is ChildForm)
                this.SaveForm((ChildForm)this.ActiveMdiChild);
        }

        private void SaveAsMenuItem_Click(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild is ChildForm)
                this.SaveFormAs((ChildForm)this.ActiveMdiChild);
        }

        /// <summary>
        /// Saves the form's rule set: a scheduled task to its Task.imc, a rule set to its file,
        /// asking for one when it has none yet.
        /// </summary>
        public void SaveForm(ChildForm Form)
        {
            if (Form.IsScheduledTask)
            {
                string path = ScheduledTaskPath(Form.ScheduledTaskTag);
                Directory.CreateDirectory(path);
                PersistenceManager.SaveToDisk(Form.RuleSet, path + "Task.imc");
                Form.IsDirty = false;
            }
            else if (string.IsNullOrEmpty(Form.FilePath))
            {
                this.SaveFormAs(Form);
            }
            else
            {
                PersistenceManager.SaveToDisk(Form.RuleSet, Form.FilePath);
                Form.IsDirty = false;
            }
        }

        private void SaveFormAs(ChildForm Form)
        {
            this.SaveRuleSetDialog.FileName = Form.RuleSet.Name;
            if (this.SaveRuleSetDialog.ShowDialog() == DialogResult.OK)
            {
                Form.FilePath = this.SaveRuleSetDialog.FileName;
                Form.IsScheduledTask = false;
                PersistenceManager.SaveToDisk(Form.RuleSet, Form.FilePath);
                Form.IsDirty = false;
            }
        }

        #endregion

        #region Scheduled tasks

        /// <summary>
        /// A new task gets a tag without '-', since the command line is split on it, and is kept
        /// in ScheduledTasks\&lt;tag&gt;\Task.imc.
        /// </summary>
        private void NewScheduledTaskMenuItem_Click(object sender, EventArgs e)
        {
            ImportRuleSet ruleSet = new ImportRuleSet();
            ruleSet.Name = "New scheduled task";
            ChildForm childForm = this.CreateChildForm(ruleSet);
            childForm.IsScheduledTask = true;
            childForm.ScheduledTaskTag = Guid.NewGuid().ToString("N");
            childForm.IsDirty = true;
            childForm.Show();
        }

        private void OpenScheduledTaskMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenScheduledTaskDialog.InitialDirectory = Directory.CreateDirectory(Path.Combine(Application.StartupPath, "ScheduledTasks")).FullName;
            if (this.OpenScheduledTaskDialog.ShowDialog() == DialogResult.OK)
            {
                ChildForm childForm = this.CreateChildForm(this.LoadRuleSet(this.OpenScheduledTaskDialog.FileName));
                childForm.IsScheduledTask = true;
                childForm.ScheduledTaskTag = Path.GetFileName(Path.GetDirectoryName(this.OpenScheduledTaskDialog.FileName));
                childForm.Show();
            }
        }

        #endregion

        private void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            new SettingsForm().ShowDialog();
        }

        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

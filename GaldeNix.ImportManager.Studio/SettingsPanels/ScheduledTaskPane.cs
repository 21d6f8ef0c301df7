namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    using System;
    using System.Windows.Forms;
    using GaldeNix.ImportManager.Core;
    using GaldeNix.ImportManager.Studio.Properties;
    using TaskScheduler;

    /// <summary>
    /// Provides a pane with which users set when a scheduled task runs, registering it with the
    /// task scheduler or removing it. The registered task starts this program with
    /// -ScheduledTask:tag, which runs the rule set saved in the task's folder.
    /// </summary>
    public partial class ScheduledTaskPane : UserControl, ISettingsPane
    {
        private ImportRuleSet _RuleSet;
        private string _ScheduledTaskTag;

        /// <summary>
        /// Initializes a new instance of the ScheduledTaskPane class
        /// </summary>
        public ScheduledTaskPane()
        {
            InitializeComponent();
            ScheduleComboBox.Items.AddRange(new object[] { TriggerType.Once, TriggerType.Daily, TriggerType.Weekly });
            ScheduleComboBox.SelectedIndex = 0;
        }

        #region RuleSet
        public ImportRuleSet RuleSet
        {
            get { return _RuleSet; }
            set
            {
                if (_RuleSet != value)
                {
                    _RuleSet = value;
                    OnRuleSetChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler RuleSetChanged;
        protected virtual void OnRuleSetChanged(EventArgs e)
        {
            if (null != RuleSetChanged)
                RuleSetChanged(this, e);
        }
        #endregion

        #region ScheduledTaskTag
        /// <summary>
        /// Gets or sets the tag of the scheduled task: the name of its folder, and with
        /// Settings.Default.ScheduledTaskPrefix before it, the name of the registered task.
        /// </summary>
        public string ScheduledTaskTag
        {
            get { return _ScheduledTaskTag; }
            set
            {
                if (_ScheduledTaskTag != value)
                {
                    _ScheduledTaskTag = value;
                    OnScheduledTaskTagChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler ScheduledTaskTagChanged;
        protected virtual void OnScheduledTaskTagChanged(EventArgs e)
        {
            if (null != ScheduledTaskTagChanged)
                ScheduledTaskTagChanged(this, e);
        }
        #endregion

        private string TaskName
        {
            get { return Settings.Default.ScheduledTaskPrefix + ScheduledTaskTag; }
        }

        /// <summary>
        /// Shows the schedule of the registered task, if there is one.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void ScheduledTaskPane_Load(object sender, EventArgs e)
        {
            Task task = new ScheduledTasks().OpenTask(TaskName);
            if (task != null)
            {
                StartDatePicker.Value = task.StartTime.Date;
                StartTimePicker.Value = task.StartTime;
                ScheduleComboBox.SelectedItem = task.TriggerType;
            }
            ShowStatus(task != null);
        }

        /// <summary>
        /// Registers the task with the chosen schedule, replacing the one registered before.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void RegisterButton_Click(object sender, EventArgs e)
        {
            ScheduledTasks tasks = new ScheduledTasks();
            Task task = tasks.OpenTask(TaskName) ?? tasks.CreateTask(TaskName);
            task.ApplicationName = Application.ExecutablePath;
            task.Parameters = "-ScheduledTask:" + ScheduledTaskTag;
            task.StartTime = StartDatePicker.Value.Date + StartTimePicker.Value.TimeOfDay;
            task.TriggerType = (TriggerType)ScheduleComboBox.SelectedItem;
            task.Save();
            ShowStatus(true);
        }

        /// <summary>
        /// Removes the registered task; the task's folder and rule set stay.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            new ScheduledTasks().DeleteTask(TaskName);
            ShowStatus(false);
        }

        private void ShowStatus(bool Registered)
        {
            StatusLabel.Text = Registered ? "Registered as " + TaskName : "Not registered";
            RemoveButton.Enabled = Registered;
        }
    }
}

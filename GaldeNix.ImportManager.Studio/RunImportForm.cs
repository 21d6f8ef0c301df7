using System;
using System.Threading;
using System.Windows.Forms;
using GaldeNix.ImportManager.Core;
using GaldeNix.ImportManager.Studio.BusinessLogic;

namespace GaldeNix.ImportManager.Studio
{
    /// <summary>
    /// Runs the import of a rule set and shows its counts as they change: those of the rule being
    /// imported and those of the whole run.
    /// </summary>
    public partial class RunImportForm : Form
    {
        private ImportRuleSet _Rules;
        private ImportEngine _Engine;
        // The run's summary before the current rule, and the current rule's summary. Kept in one
        // array, so the engine's thread replaces both at once.
        private ImportSummery[] _Counts;
        private DateTime _Started;
        private bool _Completed;
        private int _RefreshPending;

        /// <summary>
        /// Initializes a new instance of the RunImportForm class
        /// </summary>
        public RunImportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the rule set to import. Set it before the form is shown.
        /// </summary>
        public ImportRuleSet Rules
        {
            get { return _Rules; }
            set
            {
                if (_Rules != value)
                {
                    _Rules = value;
                    OnRulesChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler RulesChanged;
        protected virtual void OnRulesChanged(EventArgs e)
        {
            if (null != RulesChanged)
                RulesChanged(this, e);
        }

        /// <summary>
        /// Starts the import. The manager makes a new engine for the run and raises
        /// ImportEngineChanged before the engine starts, so the handlers are attached before the
        /// first row is read.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void RunImportForm_Load(object sender, EventArgs e)
        {
            ImportExecutionManager.Instance.ImportEngineChanged += ImportEngineChanged;
            _Started = DateTime.Now;
            ImportExecutionManager.Instance.ExecuteImport(Rules);
        }

        void ImportEngineChanged(object sender, EventArgs e)
        {
            ImportExecutionManager.Instance.ImportEngineChanged -= ImportEngineChanged;
            _Engine = ImportExecutionManager.Instance.ImportEngine;
            _Engine.ImportRuleStarted += ImportRuleStarted;
            _Engine.ImportCompleted += ImportCompleted;
        }

        /// <summary>
        /// Raised on the engine's thread as each rule starts, with a new summary for the rule.
        /// </summary>
        void ImportRuleStarted(object sender, EventArgs e)
        {
            ImportSummery rule = _Engine.CurrentRule.Summery;
            _Counts = new ImportSummery[] { _Engine.TotalSummery, rule };
            rule.TotalChanged += TotalChanged;
            TotalChanged(sender, e);
        }

        void ImportCompleted(object sender, EventArgs e)
        {
            _Completed = true;
            BeginInvoke(new MethodInvoker(ShowCounts));
        }

        /// <summary>
        /// Raised on the engine's thread for every row counted. Rows may be counted faster than the
        /// window draws them, so only one refresh waits at a time.
        /// </summary>
        void TotalChanged(object sender, EventArgs e)
        {
            if (Interlocked.Exchange(ref _RefreshPending, 1) == 0)
                BeginInvoke(new MethodInvoker(ShowCounts));
        }

        /// <summary>
        /// Shows the counts on the UI thread. The run's counts are those before the current rule
        /// plus the rule's own, so they also hold a rule that was aborted.
        /// </summary>
        private void ShowCounts()
        {
            Interlocked.Exchange(ref _RefreshPending, 0);
            ImportSummery[] counts = _Counts;
            if (counts != null)
            {
                ImportSummery done = counts[0], rule = counts[1];
                RuleLabel.Text = _Engine.CurrentRule.ImportObject.DisplayName;
                // One row a count, as the list in the designer has them: the rule's, then the run's.
                int[] ruleCounts = { rule.Created, rule.Updated, rule.Ignored, rule.Failed, rule.Total };
                int[] doneCounts = { done.Created, done.Updated, done.Ignored, done.Failed, done.Total };
                for (int i = 0; i < ruleCounts.Length; i++)
                {
                    CountsListView.Items[i].SubItems[1].Text = ruleCounts[i].ToString();
                    CountsListView.Items[i].SubItems[2].Text = (doneCounts[i] + ruleCounts[i]).ToString();
                }
                int sec = (int)DateTime.Now.Subtract(_Started).TotalSeconds;
                CountsListView.Items[5].SubItems[1].Text = rule.RecordsPrSec.ToString("0.0");
                CountsListView.Items[5].SubItems[2].Text = (sec > 0 ? (decimal)(done.Total + rule.Total) / sec : 0m).ToString("0.0");
            }
            if (_Completed)
            {
                StatusLabel.Text = "The import has completed";
                AbortButton.Enabled = false;
                CloseButton.Enabled = true;
            }
        }

        /// <summary>
        /// Asks the engine to stop after the row it is importing.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void AbortButton_Click(object sender, EventArgs e)
        {
            ImportExecutionManager.Instance.Abort();
            StatusLabel.Text = "Aborting...";
            AbortButton.Enabled = false;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The window stays open while the import runs, since the engine's events are shown in it.
        /// </summary>
        /// <param name="sender">Parameter defined by .Net framework. Not used</param>
        /// <param name="e">Parameter defined by .Net framework. Not used</param>
        private void RunImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !_Completed;
        }
    }
}

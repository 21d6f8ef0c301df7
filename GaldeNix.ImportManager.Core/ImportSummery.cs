/*
 * Counts the outcome of an import run by category and reports progress through change events.
 * Created, Updated, Deleted, Ignored and Failed are stored counters. Total is their sum, and
 * RecordsPrSec divides Total by the whole seconds elapsed since construction. Each counter setter
 * raises its own event plus TotalChanged and RecordsPrSecChanged, so a display bound to the
 * derived values updates whenever any counter moves. Two summaries can be added to combine runs.
 */
using System;

namespace GaldeNix.ImportManager.Core
{
    public class ImportSummery
    {
        public ImportSummery()
        {
            // Started is fixed at construction and has no setter, so timing always begins when the
            // object is made.
            _Started = DateTime.Now;
            OnStartedChanged(EventArgs.Empty);
        }

        public int Total
        {
            get
            {
                // For example, 10 created, 5 updated and 2 failed give a Total of 17.
                return _Created + _Updated + _Deleted + _Ignored + _Failed;
            }
        }
        /// <summary>
        /// No field backs Total; TotalChanged is raised by the counter setters, never by Total
        /// itself.
        /// </summary>
        public event EventHandler TotalChanged;
        protected virtual void OnTotalChanged(EventArgs e) { if (null != TotalChanged) TotalChanged(this, e); }

        private int _Created = 0;
        public int Created
        {
            get { return _Created; }
            set 
            {
                // Events fire only on a real change; incrementing with Created++ raises each of
                // the three events once.
                if (_Created != value)
                {
                    _Created = value;
                    OnCreatedChanged(EventArgs.Empty);
                    OnTotalChanged(EventArgs.Empty);
                    OnRecordsPrSecChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler CreatedChanged;
        protected virtual void OnCreatedChanged(EventArgs e) { if (null != CreatedChanged) CreatedChanged(this, e); }

        private int _Updated = 0;
        public int Updated
        {
            get { return _Updated; }
            set
            {
                if (_Updated != value)
                {
                    _Updated = value;
                    OnUpdatedChanged(EventArgs.Empty);
                    OnTotalChanged(EventArgs.Empty);
                    OnRecordsPrSecChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler UpdatedChanged;
        protected virtual void OnUpdatedChanged(EventArgs e) { if (null != UpdatedChanged) UpdatedChanged(this, e); }

        private int _Deleted = 0;
        public int Deleted
        {
            get { return _Deleted; }
            set
            {
                if (_Deleted != value)
                {
                    _Deleted = value;
                    OnDeletedChanged(EventArgs.Empty);
                    OnTotalChanged(EventArgs.Empty);
                    OnRecordsPrSecChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler DeletedChanged;
        protected virtual void OnDeletedChanged(EventArgs e) { if (null != DeletedChanged) DeletedChanged(this, e); }

        private int _Ignored = 0;
        public int Ignored
        {
            get { return _Ignored; }
            set
            {
                if (_Ignored != value)
                {
                    _Ignored = value;
                    OnIgnoredChanged(EventArgs.Empty);
                    OnTotalChanged(EventArgs.Empty);
                    OnRecordsPrSecChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler IgnoredChanged;
        protected virtual void OnIgnoredChanged(EventArgs e) { if (null != IgnoredChanged) IgnoredChanged(this, e); }

        private int _Failed = 0;
        public int Failed
        {
            get { return _Failed; }
            set
            {
                if (_Failed != value)
                {
                    _Failed = value;
                    OnFailedChanged(EventArgs.Empty);
                    OnTotalChanged(EventArgs.Empty);
                    OnRecordsPrSecChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler FailedChanged;
        protected virtual void OnFailedChanged(EventArgs e) { if (null != FailedChanged) FailedChanged(this, e); }

        // Timing
        private DateTime _Started;
        public DateTime Started
        {
            get { return _Started; }
        }
        public event EventHandler StartedChanged;
        protected virtual void OnStartedChanged(EventArgs e) { if (null != StartedChanged) StartedChanged(this, e); }

        /// <summary>
        /// Stays DateTime.MinValue until assigned, which RecordsPrSec reads as a run still in
        /// progress.
        /// </summary>
        private DateTime _Finished;
        public DateTime Finished
        {
            get { return _Finished; }
            set
            {
                if (_Finished != value)
                {
                    _Finished = value;
                    OnFinishedChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler FinishedChanged;
        protected virtual void OnFinishedChanged(EventArgs e) { if (null != FinishedChanged) FinishedChanged(this, e); }

        public decimal RecordsPrSec
        {
            get 
            {
                // Whole seconds from Started until Finished, or until now while Finished is not
                // set, truncated. 17 records after 4.9 seconds gives 17/4 = 4.25.
                int sec = (int)(Finished == DateTime.MinValue ? DateTime.Now : Finished).Subtract(Started).TotalSeconds;
                // Within the first second this returns 0 to avoid dividing by zero.
                if (sec > 0)
                {
                    return (Decimal)Total / (Decimal)sec;
                }
                else
                    return new Decimal(0);
            }
        }
        /// <summary>
        /// RecordsPrSecChanged fires only when a counter changes, not as time passes, so a
        /// displayed rate is not refreshed between counter updates.
        /// </summary>
        public event EventHandler RecordsPrSecChanged;
        protected virtual void OnRecordsPrSecChanged(EventArgs e) { if (null != RecordsPrSecChanged) RecordsPrSecChanged(this, e); }

        /// <summary>
        /// Builds a new summary whose counters are the sums of both sides and whose Finished comes
        /// from IS2 alone; for example, 3 created plus 2 created gives 5. Started is the moment of
        /// the addition, not IS1.Started, so RecordsPrSec on the result measures from when the sum
        /// was made.
        /// </summary>
        public static ImportSummery operator +(ImportSummery IS1, ImportSummery IS2)
        {
            // The object initializer runs the setters after the constructor, so each summed
            // counter goes through the change check; a sum of zero leaves its counter untouched
            // and raises nothing.
            return new ImportSummery()
            {
                Created = IS1.Created + IS2.Created,
                Updated = IS1.Updated + IS2.Updated,
                Deleted = IS1.Deleted + IS2.Deleted,
                Ignored = IS1.Ignored + IS2.Ignored,
                Failed = IS1.Failed + IS2.Failed,
                Finished = IS2.Finished,
            };
        }
    }
}

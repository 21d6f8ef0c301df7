/*
 * Holds four observable values for one piece of state: a text state, a set flag, a numeric status
 * and a status name. Each setter stores the new value and raises that property's own change event
 * only when the value differs from the stored one, so assigning the same value twice raises
 * nothing.
 */
using System;

namespace GaldeNix.ImportManager.Core
{
    public class DynamicState
    {
        public DynamicState() { }

        private string _State;
        public string State
        {
            get { return _State; }
            set
            {
                // Strings compare by value here, so assigning an equal string held in a different
                // reference raises no event.
                if (_State != value)
                {
                    _State = value;
                    OnStateChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler StateChanged;
        /// <summary>
        /// Raises StateChanged only when a handler is attached; a derived class can override this
        /// to react to the change before or instead of the event.
        /// </summary>
        protected virtual void OnStateChanged(EventArgs e) { if (null != StateChanged) StateChanged(this, e); }

        private bool _IsSet = false;
        public bool IsSet
        {
            get { return _IsSet; }
            set
            {
                if (_IsSet != value)
                {
                    _IsSet = value;
                    OnIsSetChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler IsSetChanged;
        protected virtual void OnIsSetChanged(EventArgs e) { if (null != IsSetChanged) IsSetChanged(this, e); }

        /// <summary>
        /// Starts at -1, so the first assignment of any other value raises StatusChanged.
        /// </summary>
        private int _Status =- 1;
        public int Status
        {
            get { return _Status; }
            set
            {
                if (_Status != value)
                {
                    _Status = value;
                    OnStatusChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler StatusChanged;
        protected virtual void OnStatusChanged(EventArgs e) { if (null != StatusChanged) StatusChanged(this, e); }
        
        private string _StatusName = "Default";
        public string StatusName
        {
            get { return _StatusName; }
            set
            {
                if (_StatusName != value)
                {
                    _StatusName = value;
                    OnStatusNameChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler StatusNameChanged;
        protected virtual void OnStatusNameChanged(EventArgs e) { if (null != StatusNameChanged) StatusNameChanged(this, e); }
    }
}

using System;
using System.Collections.Generic;

namespace GaldeNix.ImportManager.Core
{
    /// <summary>
    /// Represents a set of ImportRules
    /// </summary>
    [Serializable]
    public class ImportRuleSet
    {
        /// <summary>
        /// Represents a new ImportRuleSet
        /// </summary>
        public ImportRuleSet()
        {
            // Starts non-null so callers can add rules without a null check; a later set of Rules
            // may still store null, since the setter does not reject it.
            _Rules = new List<ImportRule>();
        }

        private string _Name;

        /// <summary>
        /// Gets or sets the name of this ImportRuleSet
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                // String equality is by value, so assigning the same text again raises no
                // NameChanged event; null to empty counts as a change.
                if (_Name != value)
                {
                    _Name = value;
                    this.OnNameChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Occurs when the Name property changes
        /// </summary>
        public event EventHandler NameChanged;

        /// <summary>
        /// Raises the NameChanged event
        /// </summary>
        /// <param name="e">The EventArgs for this request</param>
        protected virtual void OnNameChanged(EventArgs e)
        { if (null != NameChanged) NameChanged(this, e); }

        private List<ImportRule> _Rules;

        /// <summary>
        /// Gets or sets the ImportRules contained in this ImportRuleSet
        /// </summary>
        public List<ImportRule> Rules
        {
            get { return _Rules; }
            set
            {
                // Compares references, not contents: assigning a different list with equal items
                // still raises RulesChanged, while adding to or removing from the current list
                // raises nothing.
                if (_Rules != value)
                {
                    _Rules = value;
                    // The event fires after the field is stored, so handlers read the new list.
                    this.OnRulesChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Occurs when the Rules property changes
        /// </summary>
        public event EventHandler RulesChanged;

        /// <summary>
        /// Raises the RulesChanged event
        /// </summary>
        /// <param name="e">The EventArgs for this request</param>
        protected virtual void OnRulesChanged(EventArgs e)
        { if (null != RulesChanged) RulesChanged(this, e); }
    }
}

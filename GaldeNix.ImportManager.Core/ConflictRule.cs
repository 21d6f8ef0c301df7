/*
 * Holds one import rule's choices for two situations: what to do when the lookup for an imported
 * row finds one existing record, several, or none, and what to do when a lookup, picklist or
 * property value cannot be resolved. Each choice is a property backed by a private field. The
 * setter stores the new value and raises a matching Changed event, but only when the value
 * actually differs. The constructor sets the defaults by writing the fields directly, so a new
 * instance starts with known choices without raising any event.
 */
namespace GaldeNix.ImportManager.Core
{
    using System;
    using System.Xml.Serialization;
    using GaldeNix.Tools.CrmProxy;



    [Serializable]
    public class ConflictRule
    {
 
        /// <summary>
        /// With the defaults, a single match updates the existing record, two or more matches are
        /// ignored, and no match creates a new record. Lookup and picklist failures fall back to an
        /// empty value, while a property failure skips the whole record. No Changed event fires
        /// here because the fields are written directly.
        /// </summary>
        public ConflictRule()
        {
            _WhenOneMatchFound = MatchAction.Update;
            _WhenTwoOrMoreMatchesFound = MatchAction.Ignore;
            _WhenNoMatchesFound = MatchAction.Create;
            _LookupError = LookupErrorAction.UseEmptyValue;
            _PicklistError = LookupErrorAction.UseEmptyValue;
            _PropertyError = LookupErrorAction.IgnoreRecord;
        }

        public MatchAction WhenOneMatchFound
        {
            get { return _WhenOneMatchFound; }
            set
            {
                // The inequality check means that assigning the value already held, for example
                // Update while it is already Update, raises no event.
                if (_WhenOneMatchFound != value)
                {
                    _WhenOneMatchFound = value;
                    OnWhenOneMatchFoundChanged(EventArgs.Empty);
                }
            }
        }
        private MatchAction _WhenOneMatchFound;

        public event EventHandler WhenOneMatchFoundChanged;
        /// <summary>
        /// Raises WhenOneMatchFoundChanged with this instance as sender. The null test skips the
        /// call when no handler is attached. Derived classes can override it to act before, or
        /// instead of, notifying subscribers.
        /// </summary>
        protected virtual void OnWhenOneMatchFoundChanged(EventArgs e)
        {
            if (null != WhenOneMatchFoundChanged) WhenOneMatchFoundChanged(this, e);
        }

        /// <summary>
        /// Default Ignore, set in the constructor.
        /// </summary>
        public MatchAction WhenTwoOrMoreMatchesFound
        {
            get { return _WhenTwoOrMoreMatchesFound; }
            set
            {
                if (_WhenTwoOrMoreMatchesFound != value)
                {
                    _WhenTwoOrMoreMatchesFound = value;
                    OnWhenTwoOrMoreMatchesFoundChanged(EventArgs.Empty);
                }
            }
        }
        private MatchAction _WhenTwoOrMoreMatchesFound;

        public event EventHandler WhenTwoOrMoreMatchesFoundChanged;
        protected virtual void OnWhenTwoOrMoreMatchesFoundChanged(EventArgs e)
        {
            if (null != WhenTwoOrMoreMatchesFoundChanged) WhenTwoOrMoreMatchesFoundChanged(this, e);
        }

        /// <summary>
        /// Default Create, set in the constructor.
        /// </summary>
        public MatchAction WhenNoMatchesFound
        {
            get { return _WhenNoMatchesFound; }
            set
            {
                if (_WhenNoMatchesFound != value)
                {
                    _WhenNoMatchesFound = value;
                    OnWhenNoMatchesFoundChanged(EventArgs.Empty);
                }
            }
        }
        private MatchAction _WhenNoMatchesFound;

        public event EventHandler WhenNoMatchesFoundChanged;
        protected virtual void OnWhenNoMatchesFoundChanged(EventArgs e)
        {
            if (null != WhenNoMatchesFoundChanged) WhenNoMatchesFoundChanged(this, e);
        }

        /// <summary>
        /// LookupError, PicklistError and PropertyError all use LookupErrorAction, so the same set
        /// of choices applies to each kind of failure. Only their defaults differ.
        /// </summary>
        public LookupErrorAction LookupError
        {
            get { return _LookupError; }
            set
            {
                if (_LookupError != value)
                {
                    _LookupError = value;
                    OnLookupErrorChanged(EventArgs.Empty);
                }
            }
        }
        private LookupErrorAction _LookupError;

        public event EventHandler LookupErrorChanged;
        protected virtual void OnLookupErrorChanged(EventArgs e)
        {
            if (null != LookupErrorChanged) LookupErrorChanged(this, e);
        }

        public LookupErrorAction PicklistError
        {
            get { return _PicklistError; }
            set
            {
                if (_PicklistError != value)
                {
                    _PicklistError = value;
                    OnPicklistErrorChanged(EventArgs.Empty);
                }
            }
        }
        private LookupErrorAction _PicklistError;

        public event EventHandler PicklistErrorChanged;
        protected virtual void OnPicklistErrorChanged(EventArgs e)
        {
            if (null != PicklistErrorChanged) PicklistErrorChanged(this, e);
        }

        /// <summary>
        /// Unlike the other two error settings, this one defaults to IgnoreRecord rather than
        /// UseEmptyValue.
        /// </summary>
        public LookupErrorAction PropertyError
        {
            get { return _PropertyError; }
            set
            {
                if (_PropertyError != value)
                {
                    _PropertyError = value;
                    OnPropertyErrorChanged(EventArgs.Empty);
                }
            }
        }
        private LookupErrorAction _PropertyError;

        public event EventHandler PropertyErrorChanged;
        protected virtual void OnPropertyErrorChanged(EventArgs e)
        {
            if (null != PropertyErrorChanged) PropertyErrorChanged(this, e);
        }
    }
}

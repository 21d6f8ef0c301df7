/*
 * Keeps one shared import controller that builds a fresh ImportEngine for each run, applies the
 * current Restrictions and IsTrial settings to it and starts it. ExecuteImport and
 * ExecuteValidation start the engine and rely on its ImportCompleted event to clear
 * ImportInProgress. ExecuteImportToLog runs synchronously and returns the engine's summary. The
 * ImportEngine, ImportInProgress, IsTrial and Restrictions properties each raise a matching
 * changed event only when the value actually changes, so UI code can follow the current engine and
 * run state. Settings must be in place before a run starts, because they are applied only when its
 * engine is built.
 */
namespace GaldeNix.ImportManager.Studio.BusinessLogic
{
    using GaldeNix.ImportManager.Core;
    using System;
    using System.Collections.Specialized;

    internal class ImportExecutionManager
    {
        private bool _ImportInProgress = false;
        private ImportEngine _ImportEngine = null;
        private bool _IsTrial = false;
        private StringCollection _Restrictions = null;
        /// <summary>
        /// Created lazily by Instance; the private constructor keeps every caller on this one
        /// object.
        /// </summary>
        private static ImportExecutionManager _Instance = null;

        private ImportExecutionManager()
        {
        }

        /// <summary>
        /// Aborts whichever engine is current. Because Instance seeds a placeholder engine, a call
        /// before any run still has an engine to call, and after a run it targets the last engine
        /// built, even if that run has ended.
        /// </summary>
        public void Abort()
        {
            this.ImportEngine.AbortImport();
        }

        /// <summary>
        /// ImportInProgress is set first, so ImportInProgressChanged listeners run while
        /// ImportEngine still holds the previous engine. ImportEngineChanged then fires before
        /// AllowedEntities and MaxRowsPrRule are set on the new engine.
        /// </summary>
        public void ExecuteImport(ImportRuleSet RuleSet)
        {
            try
            {
                this.ImportInProgress = true;
                this.ImportEngine = new ImportEngine();
                this.ImportEngine.AllowedEntities = this._Restrictions;
                // IsTrial is read only here, at start, so changing it during a run leaves the
                // running engine unchanged.
                if (this.IsTrial)
                {
                    this.ImportEngine.MaxRowsPrRule = 10;
                }
                else
                {
                    this.ImportEngine.MaxRowsPrRule = -1;
                }
                // A new engine is built per run, so this handler attaches once per engine;
                // ImportInProgress goes back to false when the engine raises ImportCompleted, or
                // when the engine fails to start.
                this.ImportEngine.ImportCompleted += new EventHandler(this.ImportCompleted);
                this.ImportEngine.ExecuteImport(RuleSet);
            }
            catch (PluginException exception)
            {
                // Clears the flag before showing the plugin error modally. Exceptions of other
                // types propagate with ImportInProgress still true.
                this.ImportInProgress = false;
                new PluginExceptionForm { PluginException = exception }.ShowDialog();
            }
        }

        /// <summary>
        /// Same setup as ExecuteImport except that OnlyValidation is set. The engine is still
        /// started through ExecuteImport, and completion and plugin errors are handled the same
        /// way.
        /// </summary>
        public void ExecuteValidation(ImportRuleSet RuleSet)
        {
            try
            {
                this.ImportInProgress = true;
                this.ImportEngine = new ImportEngine();
                this.ImportEngine.OnlyValidation = true;
                this.ImportEngine.AllowedEntities = this._Restrictions;
                if (this.IsTrial)
                {
                    this.ImportEngine.MaxRowsPrRule = 10;
                }
                else
                {
                    this.ImportEngine.MaxRowsPrRule = -1;
                }
                this.ImportEngine.ImportCompleted += new EventHandler(this.ImportCompleted);
                this.ImportEngine.ExecuteImport(RuleSet);
            }
            catch (PluginException exception)
            {
                this.ImportInProgress = false;
                new PluginExceptionForm { PluginException = exception }.ShowDialog();
            }
        }

        /// <summary>
        /// ScheduledTaskTag is accepted but never read, and plugin errors are not caught here, so
        /// a scheduled caller gets them as exceptions.
        /// </summary>
        public ImportSummery ExecuteImportToLog(ImportRuleSet RuleSet, string ScheduledTaskTag)
        {
            this.ImportInProgress = true;
            this.ImportEngine = new ImportEngine();
            this.ImportEngine.AllowedEntities = this._Restrictions;
            if (this.IsTrial)
            {
                this.ImportEngine.MaxRowsPrRule = 10;
            }
            else
            {
                this.ImportEngine.MaxRowsPrRule = -1;
            }
            // Runs synchronously, so ImportInProgress goes back to false once the run returns.
            this.ImportEngine.ExecuteImportSynchronized(RuleSet);
            this.ImportInProgress = false;
            // Reads TotalSummery from the engine that just ran; that engine stays reachable
            // through ImportEngine until the next run replaces it.
            return this.ImportEngine.TotalSummery;
        }

        /// <summary>
        /// Does not check sender, so it clears the flag for any engine it was attached to.
        /// </summary>
        private void ImportCompleted(object sender, EventArgs e)
        {
            this.ImportInProgress = false;
        }

        /// <summary>
        /// Each On method raises its event with this manager as sender only when there are
        /// subscribers.
        /// </summary>
        protected virtual void OnImportEngineChanged(EventArgs e)
        {
            if (this.ImportEngineChanged != null)
            {
                this.ImportEngineChanged(this, e);
            }
        }

        protected virtual void OnImportInProgressChanged(EventArgs e)
        {
            if (this.ImportInProgressChanged != null)
            {
                this.ImportInProgressChanged(this, e);
            }
        }

        protected virtual void OnIsTrialChanged(EventArgs e)
        {
            if (this.IsTrialChanged != null)
            {
                this.IsTrialChanged(this, e);
            }
        }

        protected virtual void OnRestrictionsChanged(EventArgs e)
        {
            if (this.RestrictionsChanged != null)
            {
                this.RestrictionsChanged(this, e);
            }
        }

        public event EventHandler ImportEngineChanged;

        public event EventHandler ImportInProgressChanged;

        public event EventHandler IsTrialChanged;

        public event EventHandler RestrictionsChanged;

        public static ImportExecutionManager Instance
        {
            get
            {
                // Seeds _ImportEngine through the field rather than the property, so no
                // ImportEngineChanged is raised for the first engine.
                if (_Instance == null)
                {
                    _Instance = new ImportExecutionManager();
                    _Instance._ImportEngine = new ImportEngine();
                }
                return _Instance;
            }
        }

        public GaldeNix.ImportManager.Core.ImportEngine ImportEngine
        {
            get
            {
                return this._ImportEngine;
            }
            // Only the run methods replace the engine, and each replacement raises
            // ImportEngineChanged once.
            private set
            {
                if (this._ImportEngine != value)
                {
                    this._ImportEngine = value;
                    this.OnImportEngineChanged(EventArgs.Empty);
                }
            }
        }

        public bool ImportInProgress
        {
            get
            {
                return this._ImportInProgress;
            }
            // Public, so code outside the run methods can also change the flag; the event fires
            // only on an actual true/false transition.
            set
            {
                if (this._ImportInProgress != value)
                {
                    this._ImportInProgress = value;
                    this.OnImportInProgressChanged(EventArgs.Empty);
                }
            }
        }

        public bool IsTrial
        {
            get
            {
                return this._IsTrial;
            }
            set
            {
                if (this._IsTrial != value)
                {
                    this._IsTrial = value;
                    this.OnIsTrialChanged(EventArgs.Empty);
                }
            }
        }

        public System.Collections.Specialized.StringCollection Restrictions
        {
            get
            {
                return this._Restrictions;
            }
            set
            {
                // Compares references, so assigning the same collection again after editing its
                // contents raises no RestrictionsChanged; the next run still reads the collection
                // when it builds its engine.
                if (this._Restrictions != value)
                {
                    this._Restrictions = value;
                    this.OnRestrictionsChanged(EventArgs.Empty);
                }
            }
        }
    }
}

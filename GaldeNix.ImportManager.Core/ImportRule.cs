/*
 * Holds the settings of one import rule: the target entity type, the list of field mappings, owner
 * options, match criteria, relations, conflict handling, a plugin with its settings, and runtime
 * state. Every property setter except OwnerType and SerializablePluginSettings compares the new
 * value with the stored one, and only when they differ stores it and raises a matching Changed
 * event. Properties marked XmlIgnore are skipped by an XML serializer. Of these, the entity
 * metadata is looked up again whenever ImportObjectTypeName is assigned, and plugin settings have
 * a separate key/value array property for XML. Setting DefaultOwner also rewrites OwnerType.
 */
namespace GaldeNix.ImportManager.Core
{
    using System;
    using System.Collections.Generic;
    using GaldeNix.Tools.CrmProxy;
    using System.Xml.Serialization;
    using GaldeNix.ImportManager.Interfaces;
    [Serializable]
    public class ImportRule
    {
        /// <summary>
        /// Starts true while _OwnerType starts at 0, the same pairing that the DefaultOwner setter
        /// keeps (true gives 0, false gives 1).
        /// </summary>
        private bool _DefaultOwner = true;
        private string _Owner;
        private string _OwnerField;
        private int _OwnerType;
        private int _OwnerFilter;
        private string _LogicalUser;
        private int _ImportObjectType;
        private EntityMetadata _ImportObject;
        private string _ImportObjectTypeName;
        private List<FieldMapping> _FieldMappings;
        private string _AdvMatchStatement;
        private List<Relation> _Relations;
        private List<MatchCriteria> _MatchCriterias;
        private bool _MaintainOwnerOnUpdate;
        private ConflictRule _Conflicts;
        private Guid _PluginId;
        private Dictionary<string, string> _PluginSettings;
        /// <summary>
        /// Array form of the plugin settings, used for XML because XmlSerializer cannot write a
        /// Dictionary.
        /// </summary>
        private KeyValueProperty[] _SerializablePluginSettings;
        private IPlugin _Plugin;
        private ImportSummery _Summery;
        private bool _Active = true;
        private int _WorkerThreads = 1;
        private bool _RuleSetDone;

        /// <summary>
        /// Creates the conflict rule, the three lists and the settings dictionary, so a new rule
        /// never starts with these null. Plugin, Summery, SerializablePluginSettings and the
        /// strings stay null, and PluginId stays Guid.Empty. Fields are set directly, so no Changed
        /// events fire.
        /// </summary>
        public ImportRule()
        {
            _Conflicts = new ConflictRule();
            _FieldMappings = new List<FieldMapping>();
            _MatchCriterias = new List<MatchCriteria>();
            _Relations = new List<Relation>();
            _RuleSetDone = false;

            _PluginSettings = new Dictionary<string, string>();
        }
        /// <summary>
        /// Runtime flag that XmlSerializer skips, so a new or deserialized rule starts with it
        /// false.
        /// </summary>
        [XmlIgnore]
        public bool RuleSetDone
        {
            get { return _RuleSetDone; }
            set
            {
                if (_RuleSetDone != value)
                {
                    _RuleSetDone = value;
                    OnRuleSetDoneChanged(EventArgs.Empty);
                }
            }
        }

        #region RuleSetDone Changed
        public event System.EventHandler RuleSetDoneChanged;
        /// <summary>
        /// Handlers run synchronously before the setter returns, and one that throws stops the
        /// handlers after it and passes the exception out through the setter. Each On...Changed
        /// method here follows this pattern and is virtual, so a subclass can override it to react
        /// to the change.
        /// </summary>
        protected virtual void OnRuleSetDoneChanged(System.EventArgs e)
        {
            if ((null != RuleSetDoneChanged))
                RuleSetDoneChanged(this, e);
        }
        #endregion



        public bool DefaultOwner
        {
            get { return _DefaultOwner; }
            set
            {
                if (_DefaultOwner != value)
                {
                    // Keeps OwnerType in step with this flag. For example, a new rule (true, 0)
                    // that is set to false becomes (false, 1). OwnerType is written through its
                    // field, so no event fires for it, and this branch runs only when DefaultOwner
                    // actually changes.
                    if (value)
                        _OwnerType = 0;
                    else
                        _OwnerType = 1;
                    
                    _DefaultOwner = value;
                    OnDefaultOwnerChanged(EventArgs.Empty);
                }
            }
        }

        #region DefaultOwner Changed
        public event System.EventHandler DefaultOwnerChanged;
        protected virtual void OnDefaultOwnerChanged(System.EventArgs e)
        {
            if ((null != DefaultOwnerChanged))
                DefaultOwnerChanged(this, e);
        }
        #endregion

        public string Owner
        {
            get { return _Owner; }
            set
            {
                if (_Owner != value)
                {
                    _Owner = value;
                    OnOwnerChanged(EventArgs.Empty);
                }
            }
        }

        #region Owner Changed
        public event System.EventHandler OwnerChanged;
        protected virtual void OnOwnerChanged(System.EventArgs e)
        {
            if ((null != OwnerChanged))
                OwnerChanged(this, e);
        }
        #endregion


        public string OwnerField
        {
            get { return _OwnerField; }
            set
            {
                if (_OwnerField != value)
                {


                    _OwnerField = value;
                    OnOwnerFieldChanged(EventArgs.Empty);
                }
            }
        }

        #region OwnerField Changed
        public event System.EventHandler OwnerFieldChanged;
        protected virtual void OnOwnerFieldChanged(System.EventArgs e)
        {
            if ((null != OwnerFieldChanged))
                OwnerFieldChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Stores every value without comparing it and raises no event. It also leaves DefaultOwner
        /// untouched, so assigning 1 while DefaultOwner is true gives the pair (true, 1), which the
        /// DefaultOwner setter never produces.
        /// </summary>
        public int OwnerType
        {
            get { return _OwnerType; }
            set
            {
                _OwnerType = value;
            }
        }

        public int OwnerFilter
        {
            get { return _OwnerFilter; }
            set
            {
                if (_OwnerFilter != value)
                {
                    _OwnerFilter = value;
                    OnOwnerFilterChanged(EventArgs.Empty);
                }
            }
        }

        #region OwnerFilter Changed
        public event System.EventHandler OwnerFilterChanged;
        protected virtual void OnOwnerFilterChanged(System.EventArgs e)
        {
            if ((null != OwnerFilterChanged))
                OwnerFilterChanged(this, e);
        }
        #endregion

        public string LogicalUser
        {
            get { return _LogicalUser; }
            set {
                if (_LogicalUser != value)
                {
                    _LogicalUser = value;
                    OnLogicalUserChanged(EventArgs.Empty);
                }
             }
        }

        #region LogicalUser Changed
        public event System.EventHandler LogicalUserChanged;
        protected virtual void OnLogicalUserChanged(System.EventArgs e)
        {
            if ((null != LogicalUserChanged))
                LogicalUserChanged(this, e);
        }
        #endregion

        public int ImportObjectType
        {
            get { return _ImportObjectType; }
            set {
                if (_ImportObjectType != value)
                {
                                       
                    _ImportObjectType = value;
                    OnImportObjectTypeChanged(EventArgs.Empty);
                }
            }
        }

        #region ImportObjectType Changed
        public event System.EventHandler ImportObjectTypeChanged;
        protected virtual void OnImportObjectTypeChanged(System.EventArgs e)
        {
            if ((null != ImportObjectTypeChanged))
                ImportObjectTypeChanged(this, e);
        }
        #endregion
        /// <summary>
        /// Skipped by XmlSerializer. It is filled in by the ImportObjectTypeName setter, so
        /// assigning the name, including during XML deserialization, sets it again.
        /// </summary>
        [XmlIgnore]
        public EntityMetadata ImportObject
        {
            get { return _ImportObject; }
            set {
                if (_ImportObject != value)
                {

                    _ImportObject = value;
                    OnImportObjectChanged(EventArgs.Empty);
                }
            }
        }

        #region ImportObject Changed
        public event System.EventHandler ImportObjectChanged;
        protected virtual void OnImportObjectChanged(System.EventArgs e)
        {
            if ((null != ImportObjectChanged))
                ImportObjectChanged(this, e);
        }
        #endregion

        public string ImportObjectTypeName
        {
            get { return _ImportObjectTypeName; }
            set {
                if (_ImportObjectTypeName != value)
                {
                    _ImportObjectTypeName = value;
                    OnImportObjectTypeNameChanged(EventArgs.Empty);
                    // The name event has already fired, so its handlers still see the previous
                    // ImportObject. ImportObjectChanged follows only if the looked-up metadata
                    // differs from the stored one, and the lookup runs only when the name itself
                    // changes.
                    ImportObject = Reflector.Instance[value];
                }
             }
        }

        #region ImportObjectTypeName Changed
        public event System.EventHandler ImportObjectTypeNameChanged;
        protected virtual void OnImportObjectTypeNameChanged(System.EventArgs e)
        {
            if ((null != ImportObjectTypeNameChanged))
                ImportObjectTypeNameChanged(this, e);
        }
        #endregion

        public List<FieldMapping> FieldMappings
        {
            get { return _FieldMappings; }
            set { 
                // != on List compares references, so only assigning a different list instance, or
                // null, raises the event. Adding to or removing from the current list raises
                // nothing, and Relations and MatchCriterias behave the same way.
                if (_FieldMappings != value)
                {
                    _FieldMappings = value;
                    OnFieldMappingsChanged(EventArgs.Empty);
                }
            }
        }

        #region FieldMappings Changed
        public event System.EventHandler FieldMappingsChanged;
        protected virtual void OnFieldMappingsChanged(System.EventArgs e)
        {
            if ((null != FieldMappingsChanged))
                FieldMappingsChanged(this, e);
        }
        #endregion

        public string AdvMatchStatement
        {
            get { return _AdvMatchStatement; }
            set
            {
                if (_AdvMatchStatement != value)
                {
                    _AdvMatchStatement = value;
                    OnAdvMatchStatementChanged(EventArgs.Empty);
                }
            }
        }

        #region AdvMatchStatement Changed
        public event System.EventHandler AdvMatchStatementChanged;
        protected virtual void OnAdvMatchStatementChanged(System.EventArgs e)
        {
            if ((null != AdvMatchStatementChanged))
                AdvMatchStatementChanged(this, e);
        }
        #endregion

        public List<Relation> Relations
        {
            get { return _Relations; }
            set
            {
                if (_Relations != value)
                {
                    _Relations = value;
                    OnRelationsChanged(EventArgs.Empty);
                }
            }
        }

        #region Relations Changed
        public event System.EventHandler RelationsChanged;
        protected virtual void OnRelationsChanged(System.EventArgs e)
        {
            if ((null != RelationsChanged))
                RelationsChanged(this, e);
        }
        #endregion

        public List<MatchCriteria> MatchCriterias
        {
            get { return _MatchCriterias; }
            set
            {
                if (_MatchCriterias != value)
                {
                    _MatchCriterias = value;
                    OnMatchCriteriasChanged(EventArgs.Empty);
                }
            }
        }

        #region MatchCriterias Changed
        public event System.EventHandler MatchCriteriasChanged;
        protected virtual void OnMatchCriteriasChanged(System.EventArgs e)
        {
            if ((null != MatchCriteriasChanged))
                MatchCriteriasChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Raises MatchCriteriasChanged without any comparison, so callers that edited the
        /// MatchCriterias list in place can announce it, since the setter cannot detect in-place
        /// edits.
        /// </summary>
        public void FireMatchCriteriasChanged()
        {
            OnMatchCriteriasChanged(new EventArgs());
        }


        public bool MaintainOwnerOnUpdate
        {
            get { return _MaintainOwnerOnUpdate; }
            set {
                if (_MaintainOwnerOnUpdate != value)
                {
                    _MaintainOwnerOnUpdate = value;
                    OnMaintainOwnerOnUpdateChanged(EventArgs.Empty);
                }
             }
        }

        #region MaintainOwnerOnUpdate Changed
        public event System.EventHandler MaintainOwnerOnUpdateChanged;
        protected virtual void OnMaintainOwnerOnUpdateChanged(System.EventArgs e)
        {
            if ((null != MaintainOwnerOnUpdateChanged))
                MaintainOwnerOnUpdateChanged(this, e);
        }
        #endregion

        public ConflictRule Conflicts
        {
            get { return _Conflicts; }
            set
            {
                // The constructor supplies a ConflictRule, but this setter accepts null and stores
                // it like any other value.
                if (_Conflicts != value)
                {
                    _Conflicts = value;
                    OnConflictsChanged(EventArgs.Empty);
                }
            }
        }

        #region Conflicts Changed
        public event System.EventHandler ConflictsChanged;
        protected virtual void OnConflictsChanged(System.EventArgs e)
        {
            if ((null != ConflictsChanged))
                ConflictsChanged(this, e);
        }
        #endregion

        public Guid PluginId
        {
            get { return _PluginId; }
            set {
                // Guid != compares values, so assigning the same Guid again raises nothing; the
                // field starts at Guid.Empty.
                if (_PluginId != value)
                {
                    _PluginId = value;
                    OnPluginIdChanged(EventArgs.Empty);
                }
             }
        }

        #region PluginId Changed
        public event System.EventHandler PluginIdChanged;
        protected virtual void OnPluginIdChanged(System.EventArgs e)
        {
            if ((null != PluginIdChanged))
                PluginIdChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Skipped by XmlSerializer, which cannot serialize Dictionary, so
        /// SerializablePluginSettings is the property that appears in XML.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> PluginSettings
        {
            get { return _PluginSettings; }
            set
            {
                if (_PluginSettings != value)
                {
                    _PluginSettings = value;
                    OnPluginSettingsChanged(EventArgs.Empty);
                }
            }
        }

        #region PluginSettings Changed
        public event System.EventHandler PluginSettingsChanged;
        protected virtual void OnPluginSettingsChanged(System.EventArgs e)
        {
            if ((null != PluginSettingsChanged))
                PluginSettingsChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Written to XML as a PluginSettings element with one Property child per array entry.
        /// Getter and setter only store the array, with no change check or event, and this class
        /// does not copy it to or from the PluginSettings dictionary.
        /// </summary>
        [XmlArrayItem("Property")]
        [XmlArray("PluginSettings")]
        public KeyValueProperty[] SerializablePluginSettings
        {
            get { return _SerializablePluginSettings; }
            set {
                _SerializablePluginSettings = value;
             }
        }

        /// <summary>
        /// The plugin instance is not saved; of the plugin properties, only PluginId and
        /// SerializablePluginSettings are written to XML.
        /// </summary>
        [XmlIgnore]
        public IPlugin Plugin
        {
            get { return _Plugin; }
            set
            {
                if (_Plugin != value)
                {
                    _Plugin = value;
                    OnPluginChanged(EventArgs.Empty);
                }
            }
        }

        #region Plugin Changed
        public event System.EventHandler PluginChanged;
        protected virtual void OnPluginChanged(System.EventArgs e)
        {
            if ((null != PluginChanged))
                PluginChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Runtime holder that XmlSerializer skips; it is null until something assigns it.
        /// </summary>
        [XmlIgnore]
        public ImportSummery Summery
        {
            get { return _Summery; }
            set
            {
                if (_Summery != value)
                {
                    _Summery = value;
                    OnSummeryChanged(EventArgs.Empty);
                }
            }
        }
        #region Summery Changed
        public event System.EventHandler SummeryChanged;
        protected virtual void OnSummeryChanged(System.EventArgs e)
        {
            if ((null != SummeryChanged))
                SummeryChanged(this, e);
        }
        #endregion
        /// <summary>
        /// Not saved to XML, so a deserialized rule is active, because the field starts true, until
        /// this is set to false.
        /// </summary>
        [XmlIgnore]
        public bool Active
        {
            get { return _Active; }
            set {
                if (_Active != value)
                {
                    _Active = value;
                    OnActiveChanged(EventArgs.Empty);
                }
             }
        }
        #region Active Changed
        public event System.EventHandler ActiveChanged;
        protected virtual void OnActiveChanged(System.EventArgs e)
        {
            if ((null != ActiveChanged))
                ActiveChanged(this, e);
        }
        #endregion


        /// <summary>
        /// Starts at 1. Saved with the rule.
        /// </summary>
        public int WorkerThreads
        {
            get { return _WorkerThreads; }
            // No range check: zero or negative values are stored and announced like any other
            // value.
            set {
                if (_WorkerThreads != value)
                {
                    _WorkerThreads = value;
                    OnWorkerThreadsChanged(EventArgs.Empty);
                }
             }
        }

        #region WorkerThreads Changed
        public event System.EventHandler WorkerThreadsChanged;
        protected virtual void OnWorkerThreadsChanged(System.EventArgs e)
        {
            if ((null != WorkerThreadsChanged))
                WorkerThreadsChanged(this, e);
        }
        #endregion


    }





}

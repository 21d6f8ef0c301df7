/*
 * Runs an import rule set row by row. For each active, allowed rule it has the rule's plug-in fill
 * rows, checks whether each row already exists in the target system, and then creates, updates,
 * ignores or fails the row according to the rule's conflict settings. RunImport walks the rules,
 * and RunImportThread pulls rows until the plug-in runs out, the row limit is hit or an abort is
 * flagged. ImportDataRow picks the action for each row and CreateUpdateCRM sends the requests.
 * Progress goes out through MessageCreated, counts build up in each rule's Summery and are added
 * to TotalSummery, and a plug-in failure is wrapped in PluginException, which stops the whole run.
 */
using System;
using System.Collections.Generic;
using GaldeNix.ImportManager.Interfaces;
using GaldeNix.ImportManager.Core.Helpers;
using System.Data.SqlClient;
using System.Data;
using System.Threading;
using System.Collections.Specialized;

namespace GaldeNix.ImportManager.Core
{
    public class ImportEngine
    {
        /// <summary>
        /// Static, so one lock serializes row numbering and filling across every ImportEngine
        /// instance, not just across the rows of this engine.
        /// </summary>
        private static Object _SyncRoot = new Object();
        private static Object _SqlSyncRoot = new Object();
        /// <summary>
        /// The rule being processed. RunImport sets it before each rule, and messages, matching and
        /// entity building read it through CurrentRule.
        /// </summary>
        private ImportRule _Rule;
        /// <summary>
        /// Set by AbortImport and checked after each row is filled and after each rule's row loop;
        /// reset at the start of every ExecuteImport call.
        /// </summary>
        private bool _ImportAborted = false;
        /// <summary>
        /// -1 means no limit; see RunImportThread for how 0 and other values behave.
        /// </summary>
        private int _MaxRowsPrRule = -1;

        #region Event MessageCreated
        public event EventHandler<MessageEventArgs> MessageCreated;

        /// <summary>
        /// Events are raised on whatever thread runs the import, which is a thread-pool thread when
        /// ExecuteImport is used.
        /// </summary>
        public virtual void OnMessageCreated(MessageEventArgs e)
        {
            if (null != MessageCreated)
                MessageCreated(this, e);
        }
        #endregion

        #region Event ImportCompleted
        public event EventHandler ImportCompleted;

        public virtual void OnImportCompleted(EventArgs e)
        {
            if (null != ImportCompleted)
                ImportCompleted(this, e);
        }
        #endregion

        #region Event ImportRuleStarted
        public event EventHandler ImportRuleStarted;

        public virtual void OnImportRuleStarted(EventArgs e)
        {
            if (null != ImportRuleStarted)
                ImportRuleStarted(this, e);
        }
        #endregion

        public ImportEngine()
        {
            // TotalSummery is created once here and RunImport only adds to it, so totals keep
            // growing across runs on the same engine unless the caller assigns a new summary.
            _TotalSummery = new ImportSummery();
        }

        /// <summary>
        /// Returns as soon as the work is queued. The caller learns that the run has ended through
        /// ImportCompleted, which RunImport raises when it finishes and the handler below raises
        /// after a plug-in failure.
        /// </summary>
        public void ExecuteImport(ImportRuleSet RS)
        {
            _CurrentRuleSet = RS;
            _ImportAborted = false;

            try
            {
                // A plug-in fault ends the run on the pool thread, where no caller can catch it,
                // so it is reported as an error message and the run is completed.
                ThreadPool.QueueUserWorkItem(delegate(object State)
                {
                    try
                    {
                        // RunImport reads the rule set from _CurrentRuleSet, which is assigned
                        // above before the work is queued.
                        RunImport(State);
                    }
                    catch (PluginException ex)
                    {
                        // CurrentRule still points at the rule whose plug-in failed, so the
                        // message is tagged with that rule.
                        OnMessageCreated(new MessageEventArgs(0, string.Format("Plugin {0} ({1}) failed in {2}: {3}", ex.Plugin.Name, ex.Plugin.Version, ex.Method, ex.Message), MessageType.Error, CurrentRule));
                        OnImportCompleted(new EventArgs());
                    }
                });
            }
            catch (Exception)
            {
                Console.WriteLine("Bla");
            }
        }

        /// <summary>
        /// Runs on the caller's thread and returns when the rules are done. A PluginException
        /// reaches the caller instead of becoming a message, and ImportCompleted is then not
        /// raised.
        /// </summary>
        public void ExecuteImportSynchronized(ImportRuleSet RS)
        {
            _CurrentRuleSet = RS;
            _ImportAborted = false;

            RunImport(null);
        }



        private ImportSummery _TotalSummery;
        public ImportSummery TotalSummery
        {
            get { return _TotalSummery; }
            set { _TotalSummery = value; }
        }

        private ImportRuleSet _CurrentRuleSet;
        public ImportRuleSet CurrentRuleSet
        {
            get { return _CurrentRuleSet; }
        }


        /// <summary>
        /// Until RunImport reaches an active rule, this still holds the previous run's last rule,
        /// or null on the first run, and the opening messages are tagged with it.
        /// </summary>
        public ImportRule CurrentRule
        {
            get { return this._Rule; }
        }

        /// <summary>
        /// Null lets every entity through; otherwise a rule runs only when its ImportObject.Name is
        /// in the collection.
        /// </summary>
        private StringCollection _AllowedEntities;

        public StringCollection AllowedEntities
        {
            get { return _AllowedEntities; }
            set { _AllowedEntities = value; }
        }



        /// <summary>
        /// Only raises a flag, so the run stops at the next check in RunImportThread or RunImport
        /// rather than at once. Calling it before any rule set has been assigned has no effect.
        /// </summary>
        public void AbortImport()
        {
            if (_CurrentRuleSet != null && !_ImportAborted)
                _ImportAborted = true;
        }



        /// <summary>
        /// When true, CreateUpdateCRM skips its create, update and state requests. Matching still
        /// queries the database, and plug-ins still get RowFilled with Created or Updated and an
        /// empty GUID.
        /// </summary>
        private bool _OnlyValidation;

        public bool OnlyValidation
        {
            get { return _OnlyValidation; }
            set { _OnlyValidation = value; }
        }

        public int MaxRowsPrRule
        {
            get { return _MaxRowsPrRule; }
            set
            {
                // The event fires only on an actual change, so assigning the same value raises
                // nothing.
                if (_MaxRowsPrRule != value)
                {
                    _MaxRowsPrRule = value;
                    OnMaxRowsPrRuleChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler MaxRowsPrRuleChanged;

        protected virtual void OnMaxRowsPrRuleChanged(EventArgs e)
        {
            if (null != MaxRowsPrRuleChanged)
                MaxRowsPrRuleChanged(this, e);
        }

        /// <summary>
        /// Imports all the records in the ImportRuleSet selected
        /// </summary>
        private void RunImport(object State)
        {
            OnMessageCreated(new MessageEventArgs(0, "Flushing lookup caches", MessageType.Information, CurrentRule));
            // Flushed once per run, before the first rule, not between rules.
            LookupHelper.Flush();

            OnMessageCreated(new MessageEventArgs(0, "Import started at " + DateTime.Now.ToString(), MessageType.Information, CurrentRule));
            if (_OnlyValidation)
                OnMessageCreated(new MessageEventArgs(0, "Validation in progress", MessageType.Information, CurrentRule));

            IPlugin P;

            #region Import Rule execution

            // Rules run in collection order. A rule that is inactive, not allowed, or whose
            // plug-in returns false from InitImport is skipped without an ImportComplete call or a
            // summary contribution.
            foreach (ImportRule IR in _CurrentRuleSet.Rules)
            {
                if (!IR.Active)
                    continue;

                // Set before the allowed-entity check so that the warning below is tagged with
                // this rule.
                _Rule = IR;

                if (_AllowedEntities != null && !_AllowedEntities.Contains(IR.ImportObject.Name))
                {
                    OnMessageCreated(new MessageEventArgs(0, string.Format("The selected entity \"{0}\" is not allowed for import", CurrentRule.ImportObject.DisplayName), MessageType.Warning, CurrentRule));
                    continue;
                }

                // A fresh summary for each rule; it is added to TotalSummery only when the rule
                // finishes without an abort.
                CurrentRule.Summery = new ImportSummery();
                
                P = CurrentRule.Plugin;

                OnImportRuleStarted(new EventArgs());

                OnMessageCreated(new MessageEventArgs(0,
                    string.Format("Importing \"{0}\"", CurrentRule.ImportObject.DisplayName),
                    MessageType.Information, CurrentRule));

                
                // Collects the source column names the plug-in is asked to fill. The dictionary
                // only drops duplicates, and every value starts as null.
                Dictionary<string, string> pairs = new Dictionary<string, string>();
                // Without an advanced match statement, the columns are exactly those named by
                // field mappings, match criteria, relations and the owner column, each listed
                // once. Example: mappings on A and B plus a criterion on A give columns A and B.
                if (string.IsNullOrEmpty(CurrentRule.AdvMatchStatement))
                {
                    foreach (FieldMapping fm in CurrentRule.FieldMappings)
                        if (!pairs.ContainsKey(fm.TxtField))
                            pairs.Add(fm.TxtField, null);

                    foreach (MatchCriteria mc in CurrentRule.MatchCriterias)
                        if (!pairs.ContainsKey(mc.Txt))
                            pairs.Add(mc.Txt, null);

                    foreach (Relation r in CurrentRule.Relations)
                        if (!pairs.ContainsKey(r.Txt))
                            pairs.Add(r.Txt, null);

                    if (IR.Owner != null && !pairs.ContainsKey(IR.Owner))
                        pairs.Add(IR.Owner, null);
                }
                else
                {
                    // With an advanced statement, the plug-in's whole AvailableFields list is
                    // used, and Dictionary.Add throws ArgumentException if a label appears twice.
                    string[] labels = CurrentRule.Plugin.AvailableFields;
                    foreach (string label in labels)
                        pairs.Add(label, null);
                }

                // Kept in a field so that RunImportThread can build each row's column list from
                // it.
                _ImportFields = new List<KeyValueProperty>();
                foreach (KeyValuePair<string, string> pair in pairs)
                    _ImportFields.Add(new KeyValueProperty(pair.Key, pair.Value));

                OnMessageCreated(new MessageEventArgs(0, string.Format("Initializing plugin: {0} ({1})", P.Name, P.Version), MessageType.Information, CurrentRule));

                try
                {
                    // The plug-in is told whether this is a validation-only run; a false result
                    // skips the rule after logging an error.
                    if (!P.InitImport(OnlyValidation))
                    {
                        OnMessageCreated(new MessageEventArgs(0, string.Format("Initializing of plugin: {0} ({1}) failed", P.Name, P.Version), MessageType.Error, CurrentRule));
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    // The wrapping stops the whole run, not just this rule; ExecuteImport's
                    // pool-thread handler is where it becomes a message.
                    throw new PluginException("InitImport", P, ex);
                }

                // Row numbers restart for each rule, so the first row of every rule is number 1.
                RowNumber = 0;

                RunImportThread();

                // RowNumber counts every FillRow attempt, including a final one that returned
                // false. Example: with MaxRowsPrRule = 3 the loop stops once RowNumber reaches 3,
                // and 3 <= 3 raises this warning.
                if (MaxRowsPrRule > 0 && MaxRowsPrRule <= RowNumber)
                {
                    OnMessageCreated(new MessageEventArgs(0, "The import rule has reached it's maximum number of rows to import and has been canceled", MessageType.Warning, CurrentRule));
                }

                // An abort still lets the plug-in finish through ImportComplete and then leaves
                // the rule loop. This rule's summary is not added, later rules do not run, and
                // ImportCompleted is still raised below.
                if (_ImportAborted)
                {
                    OnMessageCreated(new MessageEventArgs(0, "Import aborted", MessageType.Information, CurrentRule));

                    try
                    {
                        P.ImportComplete();
                    }
                    catch (Exception ex)
                    {
                        throw new PluginException("ImportComplete", P, ex);
                    }

                    break;
                }

                OnMessageCreated(new MessageEventArgs(0,
                    "Finishing import \"" + CurrentRule.ImportObject.DisplayName + "\"",
                    MessageType.Information, CurrentRule));

                try
                {
                    P.ImportComplete();
                }
                catch (Exception ex)
                {
                    throw new PluginException("ImportComplete", P, ex);
                }

                // Uses ImportSummery's + operator to fold this rule's counts into the run total.
                TotalSummery += CurrentRule.Summery;
            }

            #endregion

            // Reached when the loop ends normally or by abort; a PluginException thrown above
            // skips it.
            OnImportCompleted(new EventArgs());
        }

        /// <summary>
        /// Per-rule counter. RunImport resets it to 0 before each rule, and GetNextRowNumber
        /// advances it under _SyncRoot.
        /// </summary>
        private int RowNumber = 0;

        private int GetNextRowNumber()
        {
            RowNumber++;
            return RowNumber;
        }

        private void RunImportThread()
        {
            IPlugin P = _Rule.Plugin;

            // -1 means unlimited. Any other value reads rows only while it is above RowNumber, so
            // 0 or any other negative value reads no rows at all. Example: with 2, rows 1 and 2
            // are filled and the loop then ends.
            while ((MaxRowsPrRule == -1 || MaxRowsPrRule > RowNumber))
            {
                ImportRow Row = null;

                #region Fill Row
                // Numbering and filling happen together under the static lock, so engines sharing
                // it cannot interleave their numbering and FillRow calls.
                lock (_SyncRoot)
                {
                    Row = new ImportRow();
                    Row.RowNumber = GetNextRowNumber();
                    // Each row gets a new list built from _ImportFields rather than the field list
                    // itself.
                    Row.Columns = new List<KeyValueProperty>(_ImportFields);

                    // False from the plug-in means there are no more rows, which ends this rule's
                    // loop.
                    if (!FillImportRow(P, Row))
                        return;
                }
                #endregion

                // Checked after the fill, so a row read just before an abort is dropped without
                // being matched or reported to the plug-in.
                if (_ImportAborted)
                    return;

                // The plug-in skips a row by setting IgnoreRecord during FillRow. Such a row
                // counts as ignored and gets no RowFilled call.
                if (Row.IgnoreRecord)
                {
                    OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Row ignored by datasource", MessageType.Information, CurrentRule));
                    CurrentRule.Summery.Ignored++;
                    continue;
                }

                try
                {
                    // ImportDataRow turns its own errors into messages and failed rows, so this
                    // wrapper sees only exceptions thrown from that error handling.
                    ImportDataRow(Row);
                }
                catch (Exception ex)
                {
                    throw new PluginException("ImportDataRow", P, ex);
                }
            }
        }

        private bool FillImportRow(IPlugin P, ImportRow Row)
        {
            try
            {
                // Reset before each fill, so the plug-in has to set the flag again for every row
                // it wants skipped.
                Row.IgnoreRecord = false;
                bool Result = P.FillRow(Row);
                if (Result)
                    OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Reading row from datasource", MessageType.Information, CurrentRule));
                return Result;
            }
            catch (Exception e)
            {
                PluginException PE = new PluginException("FillRow", P, e);

                // Copies the row's column values into the exception's Data so that whoever handles
                // the failure can see what had been read.
                foreach (KeyValueProperty KVP in Row.Columns)
                {
                    PE.Data.Add(KVP.Key, KVP.Value);
                }

                throw PE;
            }
        }

        private void ImportDataRow(ImportRow Row)
        {
            MatchResult mr;
            MatchCriteria mc;

            try
            {
                // A match criterion on the entity's primary key means the source already holds the
                // record ID.
                mc = _Rule.MatchCriterias.Find(
                delegate(MatchCriteria m)
                {
                    return m.CRM.Name.Equals(_Rule.ImportObject.PrimaryKey);
                });

                if (mc != null)
                {
                    try
                    {
                        // The source text is parsed as a GUID and treated as a unique match
                        // without a query; a value that is not a GUID ends the row as failed.
                        mr = new MatchResult(MatchStatus.Unique, new Guid(Row.FindByKey(mc.Txt)));
                    }
                    catch (Exception exc)
                    {
                        OnMessageCreated(new MessageEventArgs(Row.RowNumber, "ObjectID could not be parsed correctly: " + exc.Message, MessageType.Error, CurrentRule));
                        CurrentRule.Plugin.RowFilled(Row.RowNumber, RowStatus.Failed, Guid.Empty);
                        _Rule.Summery.Failed++;
                        return;
                    }
                }
                else
                    mr = CountMatches(Row);

                // Failed means the match lookup itself went wrong. Any other status besides
                // NoMatch and Unique, such as the MatchFailed returned when two rows match, takes
                // the default branch and its WhenTwoOrMoreMatchesFound setting.
                switch (mr.Count)
                {
                    case MatchStatus.Failed:
                        CurrentRule.Plugin.RowFilled(Row.RowNumber, RowStatus.Failed, Guid.Empty);
                        _Rule.Summery.Failed++;
                        break;

                    case MatchStatus.NoMatch:
                        // With no existing record, only Create and Ignore are handled; any other
                        // setting counts the row as failed.
                        switch (_Rule.Conflicts.WhenNoMatchesFound)
                        {
                            case MatchAction.Create:
                                CreateUpdateCRM(Row, null);
                                break;

                            case MatchAction.Ignore:
                                _Rule.Summery.Ignored++;
                                OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Record ignored due to import setting: WhenNoMatchesFound", MessageType.Warning, CurrentRule));
                                CurrentRule.Plugin.RowFilled(Row.RowNumber, RowStatus.Ignored, Guid.Empty);
                                break;

                            default:
                                _Rule.Summery.Failed++;
                                OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Unknown MatchActionType", MessageType.Error, CurrentRule));
                                CurrentRule.Plugin.RowFilled(Row.RowNumber, RowStatus.Failed, Guid.Empty);
                                break;
                        }
                        break;

                    case MatchStatus.Unique:
                        // Update passes the matched GUID so that CreateUpdateCRM updates that
                        // record, while Create makes a new one despite the match. Any setting not
                        // listed here leaves the row with no counter change and no RowFilled call.
                        switch (_Rule.Conflicts.WhenOneMatchFound)
                        {
                            case MatchAction.Create:
                                CreateUpdateCRM(Row,  null);
                                break;

                            case MatchAction.Ignore:
                                _Rule.Summery.Ignored++;
                                OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Record ignored due to import setting: WhenOneMatchFound", MessageType.Information, CurrentRule));
                                // The matched GUID is passed back to the plug-in even though the
                                // row is ignored.
                                CurrentRule.Plugin.RowFilled(Row.RowNumber, RowStatus.Ignored, mr.UniqueMatchGuid);
                                break;

                            case MatchAction.Update:
                                CreateUpdateCRM(Row,  mr.UniqueMatchGuid);
                                break;
                        }
                        break;

                    default:
                        // Reached for multiple matches. There is no Update case, so an Update
                        // setting lands in the default and fails the row.
                        switch (_Rule.Conflicts.WhenTwoOrMoreMatchesFound)
                        {
                            case MatchAction.Create:
                                CreateUpdateCRM(Row,  null);
                                break;

                            case MatchAction.Ignore:
                                _Rule.Summery.Ignored++;
                                OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Record ignored due to import setting: WhenTwoOrMoreMatchesFound", MessageType.Information, CurrentRule));
                                CurrentRule.Plugin.RowFilled(Row.RowNumber, RowStatus.Ignored, Guid.Empty);
                                break;

                            default:
                                _Rule.Summery.Failed++;
                                OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Unknown MatchActionType", MessageType.Error, CurrentRule));
                                CurrentRule.Plugin.RowFilled(Row.RowNumber, RowStatus.Failed, Guid.Empty);

                                break;
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                // Catches any exception that escapes the match or CreateUpdateCRM, including those
                // from the DynamicEntityHelper calls, which CreateUpdateCRM does not wrap.
                OnMessageCreated(new MessageEventArgs(Row.RowNumber, String.Format("Unexpected error: {0}, {1}", exc.Message, exc.StackTrace), MessageType.Error, CurrentRule));
                CurrentRule.Plugin.RowFilled(Row.RowNumber, RowStatus.Failed, Guid.Empty);
                _Rule.Summery.Failed++;
            }
        }

        /// <summary>
        /// This method and CountMatchesSQL both turn an exception into a message plus
        /// MatchStatus.Failed, which ImportDataRow counts as a failed row.
        /// </summary>
        private MatchResult CountMatches(ImportRow Row)
        {
            try
            {
                return CountMatchesSQL(Row);
            }
            catch (Exception ex)
            {
                OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Unexpected error doing import (CountMatches): " + ex.ToString(), MessageType.Error, CurrentRule));

                return new MatchResult(MatchStatus.Failed);
            }
        }

        private MatchResult CountMatchesSQL(ImportRow Row)
        {
            string sql = null;
            // With no advanced statement and no match criteria, the row is treated as new without
            // a database query.
            if (string.IsNullOrEmpty(_Rule.AdvMatchStatement))
            {
                if (_Rule.MatchCriterias.Count == 0)
                    return new MatchResult(MatchStatus.NoMatch);

                sql = SQLHelper.BuildMatchSQL(Row, _Rule);
            }
            else
            {
                sql = SQLHelper.BuildMatchSQL(Row, _Rule);
            }

            // An empty statement from SQLHelper is also read as no match.
            if (string.IsNullOrEmpty(sql))
            {
                return new MatchResult(MatchStatus.NoMatch);
            }

            // Fetch GUID from SQL

            try
            {
                // Opens a new connection for each row; the using block closes it on every return
                // path below.
                using (SqlConnection conn = new SqlConnection(SQLHelper.ConnectionString))
                {
                    conn.Open();

                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = sql;

                    SqlDataReader rdr = cmd.ExecuteReader();

                    // Only the first column is read, and it must be a uniqueidentifier, or GetGuid
                    // throws and the catch turns that into Failed. Example: one returned row gives
                    // Unique with its GUID, two or more give MatchFailed, and none gives NoMatch.
                    if (rdr.Read())
                    {
                        Guid matchGuid = rdr.GetGuid(0);

                        // A second row is enough to show the match is not unique, so any further
                        // rows are not read.
                        if (rdr.Read())
                        {
                            return new MatchResult(MatchStatus.MatchFailed);
                        }

                        return new MatchResult(MatchStatus.Unique, matchGuid);
                    }

                    return new MatchResult(MatchStatus.NoMatch);
                }
            }
            catch (Exception ex)
            {
                OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Unexpected error doing import (CountMatches): " + ex.ToString(), MessageType.Error, CurrentRule));
                return new MatchResult(MatchStatus.Failed);
            }
        }

        private MatchResult CountMatchesWS(ImportRow Row)
        {
            if (_Rule.MatchCriterias.Count == 0)
                return new MatchResult(MatchStatus.NoMatch);

            try
            {
                Tools.CrmProxy.QueryExpression query = new Tools.CrmProxy.QueryExpression();
                query.PageInfo = new Tools.CrmProxy.PagingInfo();
                query.ColumnSet = new Tools.CrmProxy.ColumnSet();
                ((Tools.CrmProxy.ColumnSet)(query.ColumnSet)).Attributes = new string[] { CurrentRule.ImportObject.PrimaryKey };
                Tools.CrmProxy.FilterExpression filter = new Tools.CrmProxy.FilterExpression();
                filter.FilterOperator = Tools.CrmProxy.LogicalOperator.And;

                return new MatchResult(MatchStatus.NoMatch);
            }
            catch (Exception ex)
            {
                OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Unexpected error doing import (CountMatches): " + ex.ToString(), MessageType.Error, CurrentRule));
                return new MatchResult(MatchStatus.Failed);
            }
        }

        private void CreateUpdateCRM(ImportRow Row, Guid? Id)
        {
            // Import object type 4301 sends an AddMemberListRequest built from two relation
            // lookups instead of a dynamic entity; the Id found by matching is not used on this
            // path.
            if (this._Rule.ImportObjectType == 4301)
            {
                #region ListMember Action
                try
                {
                    Tools.CrmProxy.AddMemberListRequest request = new Tools.CrmProxy.AddMemberListRequest();

                    // Only relations whose CRM field is entityid or listid matter. Each value is
                    // resolved through LookupHelper from the source column, and a failed lookup
                    // leaves that ID empty after a warning.
                    foreach (Relation r in _Rule.Relations)
                    {
                        if (r.CRM.Name == "entityid")
                        {
                            Tools.CrmProxy.Lookup CRM_Lookup = LookupHelper.LookupValue(r.ForeignEntityName, r.ForeignCRMField, Row.FindByKey(r.Txt));

                            if (CRM_Lookup != null && !CRM_Lookup.IsNull)
                            {
                                request.EntityId = CRM_Lookup.Value;
                            }
                            else
                                OnMessageCreated(new MessageEventArgs(Row.RowNumber, "No object found with data value " + Row.FindByKey(r.Txt) + ". Record ignored", MessageType.Warning, _Rule));
                        }

                        if (r.CRM.Name == "listid")
                        {
                            Tools.CrmProxy.Lookup CRM_Lookup = LookupHelper.LookupValue(r.ForeignEntityName, r.ForeignCRMField, Row.FindByKey(r.Txt));

                            if (CRM_Lookup != null && !CRM_Lookup.IsNull)
                            {
                                request.ListId = CRM_Lookup.Value;
                            }
                            else
                                OnMessageCreated(new MessageEventArgs(Row.RowNumber, "No list found with data value " + Row.FindByKey(r.Txt) + ". Record ignored", MessageType.Warning, _Rule));
                        }
                    }

                    // Both IDs must have resolved. In validation mode the plug-in is told Created
                    // with an empty GUID, and nothing is sent or counted.
                    if (request.EntityId != Guid.Empty && request.ListId != Guid.Empty)
                    {
                        if (_OnlyValidation)
                        {
                            _Rule.Plugin.RowFilled(Row.RowNumber, RowStatus.Created, Guid.Empty);
                            return;
                        }
                        // The result of Execute is cast to AddMemberListResponse to read the
                        // returned ID.
                        Guid NewGuid = ((Tools.CrmProxy.AddMemberListResponse)(Tools.CrmProxy.Crm.Instance.Execute(request))).Id;

                        _Rule.Summery.Created++;
                        OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Object successfully created", MessageType.Information, _Rule));
                        _Rule.Plugin.RowFilled(Row.RowNumber, RowStatus.Created, NewGuid);
                    }
                    else
                    {
                        // Counted as ignored even though it is logged as an error, and the plug-in
                        // gets no RowFilled call for this row.
                        _Rule.Summery.Ignored++;
                        OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Both Entity ID and List ID must be specified", MessageType.Error, _Rule));
                    }
                }
                catch (System.Web.Services.Protocols.SoapException sex)
                {
                    // The SoapException's Detail node holds the server's fault XML, which is
                    // appended to the message.
                    OnMessageCreated(new MessageEventArgs(Row.RowNumber, string.Format("Creation of entity failed: {0}: {1}", sex.Message, sex.Detail.InnerXml), MessageType.Error, _Rule));
                    _Rule.Summery.Failed++;
                    _Rule.Plugin.RowFilled(Row.RowNumber, RowStatus.Failed, Guid.Empty);
                }
                catch (Exception ex)
                {
                    OnMessageCreated(new MessageEventArgs(Row.RowNumber, string.Format("Creation of entity failed: {0}", ex.Message), MessageType.Error, _Rule));
                    _Rule.Summery.Failed++;
                    _Rule.Plugin.RowFilled(Row.RowNumber, RowStatus.Failed, Guid.Empty);
                }
                #endregion
            }
            else
            {
                #region Entity Action

                // A static assignment, so the helper refers to whichever engine set it last.
                DynamicEntityHelper.IE = this;

                DynamicState State = new DynamicState();

                // GenerateEntity may fill State, which is read after the save. A null Entity means
                // no create, update or RowFilled call happens here.
                Tools.CrmProxy.DynamicEntity Entity = DynamicEntityHelper.GenerateEntity(_Rule, Row, Id, _Rule.Summery, State);

                // Validation reports Created for a row with no match ID and Updated for a row with
                // one, both with an empty GUID.
                if (_OnlyValidation)
                {
                    if (Entity != null)
                        if (!Id.HasValue)
                            CurrentRule.Plugin.RowFilled(Row.RowNumber, RowStatus.Created, Guid.Empty);
                        else
                            CurrentRule.Plugin.RowFilled(Row.RowNumber, RowStatus.Updated, Guid.Empty);
                }
                else 
                {
                    if (Entity != null)
                    {
                        if (!Id.HasValue)
                        {
                            // Id takes the value Create returns, and the state step below uses it.
                            Id = DynamicEntityHelper.Create(Entity, _Rule.Summery, Row, _Rule);
                        }
                        else
                        {
                            DynamicEntityHelper.Update(Entity, _Rule.Summery, Row, _Rule);                            
                        }

                        try
                        {
                            // The state step runs after the save, and only when GenerateEntity set
                            // a state and the ID is not empty.
                            if (State.IsSet && Id.Value != Guid.Empty)
                            {
                                string sState = LookupHelper.LookupStateValue(_Rule.ImportObject.Name, Id.Value);

                                // If the record is already in the wanted state, only its status
                                // code is written, and only when Status is zero or more. Otherwise
                                // SetStateDynamicEntityRequest changes state and status together.
                                if (sState.Equals(State.State, StringComparison.InvariantCulture))
                                {
                                    if (State.Status >= 0)
                                    {
                                        // The update entity carries just the primary key and
                                        // statuscode, so no other field of the record is sent.
                                        Tools.CrmProxy.DynamicEntity updateEntity = new Tools.CrmProxy.DynamicEntity();

                                        Tools.CrmProxy.StatusProperty statProp = new Tools.CrmProxy.StatusProperty();
                                        statProp.Name = "statuscode";
                                        statProp.Value = new Tools.CrmProxy.Status();
                                        statProp.Value.Value = State.Status;

                                        Tools.CrmProxy.KeyProperty keyProp = new Tools.CrmProxy.KeyProperty();
                                        keyProp.Name = _Rule.ImportObject.PrimaryKey;
                                        keyProp.Value = new Tools.CrmProxy.Key();
                                        keyProp.Value.Value = Id.Value;

                                        updateEntity.Properties = new Tools.CrmProxy.Property[] { keyProp, statProp };
                                        updateEntity.Name = _Rule.ImportObject.Name;

                                        Tools.CrmProxy.TargetUpdateDynamic targetupdatedynamic = new Tools.CrmProxy.TargetUpdateDynamic();
                                        targetupdatedynamic.Entity = updateEntity;

                                        Tools.CrmProxy.UpdateRequest updaterequest = new Tools.CrmProxy.UpdateRequest();
                                        updaterequest.Target = targetupdatedynamic;
                                        Tools.CrmProxy.Crm.Instance.Execute(updaterequest);

                                        OnMessageCreated(new MessageEventArgs(Row.RowNumber, 
                                            string.Format("Status Reason changed to \"{0}\".", State.StatusName), 
                                            MessageType.Information, _Rule));
                                    }
                                }
                                else
                                {
                                    // State and Status are sent as GenerateEntity set them;
                                    // StatusName is used only in the message.
                                    Tools.CrmProxy.SetStateDynamicEntityRequest ssreq = new Tools.CrmProxy.SetStateDynamicEntityRequest();
                                    ssreq.Entity = new Tools.CrmProxy.Moniker();
                                    ssreq.Entity.Id = Id.Value;
                                    ssreq.Entity.Name = _Rule.ImportObject.Name;
                                    ssreq.State = State.State;
                                    ssreq.Status = State.Status;

                                    Tools.CrmProxy.Crm.Instance.Execute(ssreq);

                                    OnMessageCreated(new MessageEventArgs(Row.RowNumber,
                                            string.Format("State changed to \"{0}.{1}\".", State.State, State.StatusName),
                                            MessageType.Information, _Rule));
                                }

                            }
                        }
                        catch (System.Web.Services.Protocols.SoapException sex)
                        {
                            // A failed state change is reported but does not change the row's
                            // summary counts or its RowFilled result.
                            OnMessageCreated(new MessageEventArgs(Row.RowNumber, 
                                string.Format("Change state to \"{0}.{1}\" Failed. ({2}: {3})", State.State, State.StatusName, sex.Message, sex.Detail.InnerXml), 
                                MessageType.Error, _Rule));
                        }
                        catch
                        {
                            // Other failures, such as one from LookupStateValue, are logged only
                            // as a warning.
                            OnMessageCreated(new MessageEventArgs(Row.RowNumber, 
                                string.Format("Change state to \"{0}.{1}\" Failed.", State.State, State.StatusName), 
                                MessageType.Warning, _Rule));
                        }

                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Column names shared by every row of the current rule; RunImport rebuilds the list for
        /// each rule.
        /// </summary>
        private List<KeyValueProperty> _ImportFields;
    }
}

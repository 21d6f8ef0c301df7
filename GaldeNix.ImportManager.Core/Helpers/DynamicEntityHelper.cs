/*
 * Turns one text import row into a CRM dynamic entity according to an import rule, and then
 * creates or updates that entity on the server. GenerateEntity works in a fixed order: field
 * mappings first, then relations, then owner, then the primary key. Each text value becomes a
 * typed property, and the rule's conflict settings decide what happens to values that are bad, too
 * long or cannot be looked up. The caller passes a null Id for a new record or the existing id for
 * an update. That choice affects the create/update validity check, the owner filter and whether a
 * key is added. Create and Update send the result, update the summary counters and report through
 * the static IE engine, which every method in the class uses for messages.
 */
using GaldeNix.Tools.CrmProxy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GaldeNix.ImportManager.Core.Helpers
{
    /// <summary>
    /// All members are static. Per-run counts go into the ImportSummery passed to each call, so the
    /// state shared between calls is limited to the static fields below.
    /// </summary>
    public class DynamicEntityHelper
    {
        private static Boolean CreateFirstTime = true;
        private static Boolean UpdateFirstTime = true;
        /// <summary>
        /// Receives every message this class produces, from row-level warnings to server errors. It
        /// has to be assigned before any method here runs, because every branch that reports
        /// something dereferences it without a check.
        /// </summary>
        public static ImportEngine IE;
        /// <summary>
        /// Holds the cached user id from WhoAmI. It stays null until a request succeeds, and after
        /// that the same id is reused for the life of the process.
        /// </summary>
        private static Guid? _Owner = null;
        /// <summary>
        /// Fetches the calling user's id from the server the first time it is read and caches it in
        /// _Owner. A failed request does not set the cache, so the next read tries again.
        /// </summary>
        private static Guid Owner
        {
            get
            {
                if (_Owner == null)
                {
                    try
                    {
                        WhoAmIRequest WhoAmI = new WhoAmIRequest();
                        // WhoAmI takes no parameters; the server answers with the id of the user
                        // the Crm connection is authenticated as.
                        WhoAmIResponse Response = (WhoAmIResponse)Crm.Instance.Execute(WhoAmI);
                        _Owner = Response.UserId;
                    }
                    catch (System.Web.Services.Protocols.SoapException ex)
                    {
                        // Uses row number 0 and a null rule because this lookup is not tied to any
                        // import row. The SOAP detail text is appended because the server usually
                        // puts the real cause there rather than in Message.
                        IE.OnMessageCreated(new MessageEventArgs(0, "Executing WhoAmIRequest failed, using default (" + ex.Message + ": " + ex.Detail.InnerText + ")", Interfaces.MessageType.Error, null));
                    }
                    catch (Exception ex)
                    { 
                        IE.OnMessageCreated(new MessageEventArgs(0, "Executing WhoAmIRequest failed, using default (" + ex.Message + ")", Interfaces.MessageType.Error, null));
                    }
                }
                return _Owner.Value;
            }
        }

        /// <summary>
        /// Returns the entity ready to send, or null when the row is dropped. Null comes back in
        /// two cases: any IgnoreRecord outcome (Ignored is incremented) or any exception (Failed is
        /// incremented). An IgnoreRecord outcome does not stop processing, so every problem in the
        /// row is reported before the row is dropped. Example: a row with an invalid integer under
        /// IgnoreRecord and a valid string is fully processed, gives one warning, returns null and
        /// adds 1 to Ignored. State and Status values are not returned as properties; they are
        /// written into the State argument for the caller.
        /// </summary>
        public static DynamicEntity GenerateEntity(ImportRule Rule, Interfaces.ImportRow Row, Guid? Id, ImportSummery Summery, DynamicState State)
        {
            // Only IgnoreRecord branches set this flag, and nothing clears it. It is checked once,
            // after all properties have been built.
            Boolean IgnoreRow = false;
            DynamicEntity E = new DynamicEntity();
            E.Name = Rule.ImportObjectTypeName;
            // Entity metadata for the rule's entity, used to check whether each mapped attribute
            // may be written on create or update.
            EntityMetadata EM = Reflector.Instance[Rule.ImportObjectTypeName];
            // Any exception thrown while building properties, including failed casts of mapping
            // metadata, lands in the catch at the end and counts the row as failed instead of
            // ignored.
            try
            {
                List<Property> Properties = new List<Property>();
                #region Mappings
                foreach (FieldMapping fm in Rule.FieldMappings)
                {
                    // Reads the raw text for the mapped column. Each type branch below decides how
                    // to handle an empty value.
                    String Data = Row.FindByKey(fm.TxtField);
                    Boolean NoData = false;
                    // Empty values are skipped only when IgnoreNull is set. Otherwise the empty
                    // string goes on to type conversion. There, Boolean and DateTime skip it
                    // silently, but Integer, Float, Decimal and Money send it to the PropertyError
                    // handling, so with IgnoreRecord an empty numeric cell drops the whole row.
                    if (fm.IgnoreNull && string.IsNullOrEmpty(Data))
                    {
                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The data value for field \"" + fm.TxtField + "\" is empty. Property ignored", Interfaces.MessageType.Information, Rule));
                        NoData = true;
                    }
                    // The write checks use the server's entity metadata in am. The conversion
                    // below switches on the mapping's own metadata in fm.CRM, which also supplies
                    // the value ranges and lengths.
                    AttributeMetadata am = EM.GetAttribute(fm.CRM.Name);
                    // Checks write permission for the current operation: ValidForCreate when Id is
                    // null, ValidForUpdate otherwise. State and Status are exempt because they are
                    // never sent as properties; they only fill the State argument, which the
                    // caller applies separately.
                    if (((Id == null && !am.ValidForCreate) || (Id != null && !am.ValidForUpdate))
                        && am.Type != AttributeType.Status
                        && am.Type != AttributeType.State)
                    {
                        // Set before the setting is checked, so an inaccessible property is never
                        // added under any setting. Only IgnoreRecord also drops the row, and an
                        // unlisted setting skips the property without a message.
                        NoData = true;
                        switch (Rule.Conflicts.PropertyError)
                        {
                            case LookupErrorAction.IgnoreRecord:
                                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is inaccessible. Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                IgnoreRow = true;
                                break;
                            case LookupErrorAction.IgnoreProperty:
                                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is inaccessible. Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                break;
                            // With UseEmptyValue the inaccessible property is left out and the
                            // row is kept, so the field stays empty on create.
                            case LookupErrorAction.UseEmptyValue:
                                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is inaccessible.", Interfaces.MessageType.Warning, Rule));
                                break;
                            default:
                                break;
                        }
                    }
                    if (NoData) continue;
                    // Switches on the mapping's declared type rather than am.Type, so the casts to
                    // the specific metadata classes below rely on fm.CRM being the matching
                    // subclass.
                    switch (fm.CRM.Type)
                    {
                        #region Picklists
                        case AttributeType.Picklist:
                            // A picklist shown as an object type code holds an entity name instead
                            // of an option. The text is lowercased and must be a key in the
                            // reflector's entity list; for example, "Account" becomes "account"
                            // and is accepted only if that key exists.
                            if (am.DisplayMask == DisplayMasks.ObjectTypeCode)
                            {
                                if (Reflector.Instance.EntityList.ContainsKey(Data.ToLowerInvariant()))
                                {
                                    EntityNameReferenceProperty lp = new EntityNameReferenceProperty();
                                    lp.Name = am.Name;
                                    lp.Value = new EntityNameReference();
                                    lp.Value.Value = Data.ToLowerInvariant();
                                    Properties.Add(lp);
                                }
                                else
                                {
                                    // An unknown entity name never yields a property.
                                    // UseEmptyValue only adds a warning without a reason suffix,
                                    // and IgnoreRecord also drops the row.
                                    switch (Rule.Conflicts.PropertyError)
                                    {
                                        case LookupErrorAction.IgnoreRecord:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be a valid Entity name. Got " + Data + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            IgnoreRow = true;
                                            break;
                                        case LookupErrorAction.IgnoreProperty:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be a valid Entity name. Got " + Data + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            break;
                                        case LookupErrorAction.UseEmptyValue:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be a valid Entity name. Got " + Data + ".", Interfaces.MessageType.Warning, Rule));
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Ordinary picklists map the option label in Data to its option. A
                                // null result means the picklist itself could not be read. The
                                // break leaves the type switch, so the property is skipped and the
                                // row is kept, whatever the PicklistError setting.
                                Picklist pl = Reflector.Instance.RetrivePicklistValueByName(Rule.ImportObjectTypeName, fm.CRM.Name, Data);
                                if (pl == null)
                                {
                                    IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The picklist for property \"" + fm.CRM.Name + "\" could not be retrived (" + Rule.ImportObjectTypeName + "." + fm.CRM.Name + " = " + Data + ")", Interfaces.MessageType.Warning, Rule));
                                    break;
                                }
                                // IsNull means the label was not found among the options. This
                                // branch uses PicklistError instead of PropertyError. Under
                                // UseEmptyValue it adds the null picklist as it is, which sends an
                                // empty value. An unlisted setting is reported as an error, but
                                // the row is kept and no property is added.
                                if (pl.IsNull)
                                {
                                    switch (Rule.Conflicts.PicklistError)
                                    {
                                        case LookupErrorAction.IgnoreRecord:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The value \"" + Data + "\" could not be found in the picklist for the property named \"" + fm.CRM.Name + "\". Record ignored", Interfaces.MessageType.Information, Rule));
                                            IgnoreRow = true;
                                            break;
                                        case LookupErrorAction.UseEmptyValue:
                                            PicklistProperty p1 = new PicklistProperty();
                                            p1.Value = pl;
                                            p1.Name = fm.CRM.Name;
                                            Properties.Add(p1);
                                            break;
                                        case LookupErrorAction.IgnoreProperty:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The value \"" + Data + "\" could not be found in the picklist for the property named \"" + fm.CRM.Name + "\". Property ignored", Interfaces.MessageType.Information, Rule));
                                            break;
                                        default:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Unknown LookupErrorAction: " + Rule.Conflicts.PicklistError, Interfaces.MessageType.Error, Rule));
                                            break;
                                    }
                                }
                                else
                                {
                                    PicklistProperty p = new PicklistProperty();
                                    p.Name = fm.CRM.Name;
                                    p.Value = pl;
                                    Properties.Add(p);
                                }
                            }
                            break;
                        #endregion
                        #region Boolean
                        // Empty text adds nothing and reports nothing. Text is matched
                        // case-insensitively: "yes", "true" and "1" give true, and "no", "false"
                        // and "0" give false. So "TRUE" gives true, while "Y" or "on" falls
                        // through to the unrecognized branch.
                        case AttributeType.Boolean:
                            if (!string.IsNullOrEmpty(Data))
                            {
                                CrmBooleanProperty cp = new CrmBooleanProperty();
                                cp.Name = fm.CRM.Name;
                                cp.Value = new CrmBoolean();
                                if (Data.ToLower().Equals("yes", StringComparison.InvariantCultureIgnoreCase) || Data.ToLower().Equals("true", StringComparison.InvariantCultureIgnoreCase) || Data.Equals("1", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    cp.Value.Value = true;
                                }
                                else if (Data.ToLower().Equals("no", StringComparison.InvariantCultureIgnoreCase) || Data.ToLower().Equals("false", StringComparison.InvariantCultureIgnoreCase) || Data.Equals("0", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    cp.Value.Value = false;
                                }
                                else
                                {
                                    // The property is built as null before the setting is checked.
                                    // It is added below unless IgnoreProperty leaves it out, so with
                                    // UseEmptyValue an unrecognized value clears the field.
                                    cp.Value.IsNull = true;
                                    // An unlisted PropertyError value also falls through to the
                                    // Add below, so the null value is sent without any message.
                                    switch (Rule.Conflicts.PropertyError)
                                    {
                                        case LookupErrorAction.IgnoreRecord:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be one of the following values: yes/true/1 or no/false/0. Got " + Data + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            IgnoreRow = true;
                                            break;
                                        case LookupErrorAction.IgnoreProperty:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be one of the following values: yes/true/1 or no/false/0. Got " + Data + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            // This continue belongs to the mapping loop, not the
                                            // switch. It jumps to the next field mapping and so
                                            // skips the Add that every other branch reaches.
                                            continue;
                                        case LookupErrorAction.UseEmptyValue:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be one of the following values: yes/true/1 or no/false/0. Got " + Data + ".", Interfaces.MessageType.Warning, Rule));
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                Properties.Add(cp);
                            }
                            break;
                        #endregion
                        #region Number
                        // Parses with int.TryParse under the current culture and checks the
                        // inclusive range from the mapping metadata. With MinValue 0 and MaxValue
                        // 100, "100" is added and "150" goes to PropertyError. Only IgnoreRecord
                        // and IgnoreProperty produce a message here; UseEmptyValue and unlisted
                        // settings drop the property silently.
                        case AttributeType.Integer:
                            CrmNumberProperty cph = new CrmNumberProperty();
                            cph.Name = fm.CRM.Name;
                            int i;
                            // Empty text and text that does not parse share the else branch, so
                            // both are reported as "not a valid integer value".
                            if (!string.IsNullOrEmpty(Data) && int.TryParse(Data, out i))
                            {
                                // This cast throws InvalidCastException if the mapping metadata is
                                // not IntegerAttributeMetadata. The outer catch then counts the
                                // row as failed.
                                IntegerAttributeMetadata iam = (IntegerAttributeMetadata)fm.CRM;
                                if (iam.MinValue <= i && i <= iam.MaxValue)
                                {
                                    cph.Value = new CrmNumber(); cph.Value.Value = i;
                                    Properties.Add(cph);
                                }
                                else
                                {
                                    switch (Rule.Conflicts.PropertyError)
                                    {
                                        case LookupErrorAction.IgnoreRecord:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be between " + iam.MinValue + " and " + iam.MaxValue + ". Got " + i + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            IgnoreRow = true;
                                            break;
                                        case LookupErrorAction.IgnoreProperty:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be between " + iam.MinValue + " and " + iam.MaxValue + ". Got " + i + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                switch (Rule.Conflicts.PropertyError)
                                {
                                    case LookupErrorAction.IgnoreRecord:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a valid integer value. Got " + Data + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        IgnoreRow = true;
                                        break;
                                    case LookupErrorAction.IgnoreProperty:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a valid integer value. Got " + Data + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        // float.TryParse uses the current culture, so "1,5" or "1.5" may parse or
                        // fail depending on the machine's settings. The messages call the value
                        // decimal even though it is parsed as a float. The range check and the
                        // handled settings match the integer branch.
                        case AttributeType.Float:
                            CrmFloatProperty cpf = new CrmFloatProperty();
                            cpf.Name = fm.CRM.Name;
                            float f;
                            if (!string.IsNullOrEmpty(Data) && float.TryParse(Data, out f))
                            {
                                FloatAttributeMetadata fam = (FloatAttributeMetadata)fm.CRM;
                                if (fam.MinValue <= f && f <= fam.MaxValue)
                                {
                                    cpf.Value = new CrmFloat(); cpf.Value.Value = f;
                                    Properties.Add(cpf);
                                }
                                else
                                {
                                    switch (Rule.Conflicts.PropertyError)
                                    {
                                        case LookupErrorAction.IgnoreRecord:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be between " + fam.MinValue + " and " + fam.MaxValue + ". Got " + f + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            IgnoreRow = true;
                                            break;
                                        case LookupErrorAction.IgnoreProperty:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be between " + fam.MinValue + " and " + fam.MaxValue + ". Got " + f + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                switch (Rule.Conflicts.PropertyError)
                                {
                                    case LookupErrorAction.IgnoreRecord:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a valid decimal value. Got " + Data + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        IgnoreRow = true;
                                        break;
                                    case LookupErrorAction.IgnoreProperty:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a valid decimal value. Got " + Data + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        // Same flow as the float branch, using decimal.TryParse under the current
                        // culture and the decimal metadata's inclusive MinValue and MaxValue.
                        case AttributeType.Decimal:
                            CrmDecimalProperty cpd = new CrmDecimalProperty();
                            cpd.Name = fm.CRM.Name;
                            decimal d;
                            if (!string.IsNullOrEmpty(Data) && decimal.TryParse(Data, out d))
                            {
                                DecimalAttributeMetadata dam = (DecimalAttributeMetadata)fm.CRM;
                                if (dam.MinValue <= d && d <= dam.MaxValue)
                                {
                                    cpd.Value = new CrmDecimal(); cpd.Value.Value = d;
                                    Properties.Add(cpd);
                                }
                                else
                                {
                                    switch (Rule.Conflicts.PropertyError)
                                    {
                                        case LookupErrorAction.IgnoreRecord:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be between " + dam.MinValue + " and " + dam.MaxValue + ". Got " + d + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            IgnoreRow = true;
                                            break;
                                        case LookupErrorAction.IgnoreProperty:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be between " + dam.MinValue + " and " + dam.MaxValue + ". Got " + d + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                switch (Rule.Conflicts.PropertyError)
                                {
                                    case LookupErrorAction.IgnoreRecord:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a valid decimal value. Got " + Data + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        IgnoreRow = true;
                                        break;
                                    case LookupErrorAction.IgnoreProperty:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a valid decimal value. Got " + Data + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        // Money is parsed as a double and checked against the money metadata range
                        // as a double. Only a value that passes is converted to decimal for
                        // CrmMoney. Otherwise it follows the same PropertyError handling as the
                        // other numbers.
                        case AttributeType.Money:
                            CrmMoneyProperty cpm = new CrmMoneyProperty();
                            cpm.Name = fm.CRM.Name;
                            double m;
                            if (!string.IsNullOrEmpty(Data) && double.TryParse(Data, out m))
                            {
                                MoneyAttributeMetadata mam = (MoneyAttributeMetadata)fm.CRM;
                                if (mam.MinValue <= m && m <= mam.MaxValue)
                                {
                                    cpm.Value = new CrmMoney(); cpm.Value.Value = (decimal)m;
                                    Properties.Add(cpm);
                                }
                                else
                                {
                                    switch (Rule.Conflicts.PropertyError)
                                    {
                                        case LookupErrorAction.IgnoreRecord:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be between " + mam.MinValue + " and " + mam.MaxValue + ". Got " + m + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            IgnoreRow = true;
                                            break;
                                        case LookupErrorAction.IgnoreProperty:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" must be between " + mam.MinValue + " and " + mam.MaxValue + ". Got " + m + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                switch (Rule.Conflicts.PropertyError)
                                {
                                    case LookupErrorAction.IgnoreRecord:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a valid money value. Got " + Data + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        IgnoreRow = true;
                                        break;
                                    case LookupErrorAction.IgnoreProperty:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a valid money value. Got " + Data + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        #endregion
                        #region Datetime
                        // Empty text adds nothing and reports nothing. Non-empty text must parse
                        // with DateTime.TryParse under the current culture. The parsed value is
                        // sent in the sortable "s" pattern, yyyy-MM-ddTHH:mm:ss, with no time zone
                        // offset, so the server interprets the time as given.
                        case AttributeType.DateTime:
                            CrmDateTimeProperty cpdt = new CrmDateTimeProperty();
                            cpdt.Name = fm.CRM.Name;
                            if (!string.IsNullOrEmpty(Data))
                            {
                                DateTime dt = new DateTime();
                                if (DateTime.TryParse(Data, out dt))
                                {
                                    cpdt.Value = new CrmDateTime();
                                    cpdt.Value.Value = dt.ToString("s");
                                    Properties.Add(cpdt);
                                }
                                else
                                {
                                    switch (Rule.Conflicts.PropertyError)
                                    {
                                        case LookupErrorAction.IgnoreRecord:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a datetime value. Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            IgnoreRow = true;
                                            break;
                                        case LookupErrorAction.IgnoreProperty:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a datetime value. Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                            break;
                                        // As with inaccessible fields, UseEmptyValue on a bad date
                                        // leaves the property out and keeps the row.
                                        case LookupErrorAction.UseEmptyValue:
                                            IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is not a datetime value.", Interfaces.MessageType.Warning, Rule));
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            break;
                        #endregion
                        #region String
                        // Memo values are checked against MaxLength from the mapping metadata and
                        // never truncated. For example, 2001 characters against a MaxLength of
                        // 2000 goes to PropertyError. UseEmptyValue and unlisted settings drop the
                        // property without a message. Accepted text passes through FormatString.
                        case AttributeType.Memo:
                            StringProperty memstr = new StringProperty();
                            StringAttributeMetadata memoam = (StringAttributeMetadata)fm.CRM;
                            if (Data.Length <= memoam.MaxLength)
                            {
                                memstr.Name = fm.CRM.Name;
                                memstr.Value = FormatString(Data);
                                Properties.Add(memstr);
                            }
                            else
                            {
                                switch (Rule.Conflicts.PropertyError)
                                {
                                    case LookupErrorAction.IgnoreRecord:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is too long - max. length is " + memoam.MaxLength + ". Got " + Data.Length + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        IgnoreRow = true;
                                        break;
                                    case LookupErrorAction.IgnoreProperty:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is too long - max. length is " + memoam.MaxLength + ". Got " + Data.Length + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        // Single-line strings follow exactly the same length rule and
                        // PropertyError handling as memos.
                        case AttributeType.String:
                            StringProperty str = new StringProperty();
                            StringAttributeMetadata bam = (StringAttributeMetadata)fm.CRM;
                            if (Data.Length <= bam.MaxLength)
                            {
                                str.Name = fm.CRM.Name;
                                str.Value = FormatString(Data);
                                Properties.Add(str);
                            }
                            else
                            {
                                switch (Rule.Conflicts.PropertyError)
                                {
                                    case LookupErrorAction.IgnoreRecord:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is too long - max. length is " + bam.MaxLength + ". Got " + Data.Length + ". Record ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        IgnoreRow = true;
                                        break;
                                    case LookupErrorAction.IgnoreProperty:
                                        IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "The property \"" + fm.CRM.Name + "\" is too long - max. length is " + bam.MaxLength + ". Got " + Data.Length + ". Property ignored due to PropertyError setting", Interfaces.MessageType.Warning, Rule));
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        #endregion
                        #region Status
                        // Looks for a state option whose description matches the text
                        // case-insensitively. The first match records its description and sets
                        // IsSet. If nothing matches, nothing is recorded and no message is given.
                        // No property is added, so the state change depends on the caller reading
                        // State.
                        case AttributeType.State:
                            StateAttributeMetadata sam = (StateAttributeMetadata)fm.CRM;
                            foreach (StateOption item in sam.Options)
                            {
                                if (item.Description.Equals(Data, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    State.IsSet = true;
                                    State.State = item.Description;
                                    break;
                                }
                            }
                            break;
                        // Works like the state branch but records the option value and its
                        // description. It does not set IsSet, so a status without a matching state
                        // leaves IsSet as it was.
                        case AttributeType.Status:
                            StatusAttributeMetadata stam = (StatusAttributeMetadata)fm.CRM;
                            foreach (StatusOption item in stam.Options)
                            {
                                if (item.Description.Equals(Data, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    State.Status = item.OptionValue;
                                    State.StatusName = item.Description;
                                    break;
                                }
                            }
                            break;
                        #endregion
                        // Mapped types not listed above are skipped without a message.
                        default:
                            break;
                    }
                }
                #endregion
                #region Relations
                // Used only for quotes. Unit names can repeat across unit schedules, so the
                // defaultuomid relation and its raw text are held back until the
                // defaultuomscheduleid relation has supplied a schedule id.
                Relation uomr = null;
                String uom_name = null;
                Guid? uomschid = null;
                // Each relation reads its column and looks the text up in the foreign entity's
                // field. A result that is neither null nor IsNull becomes a property whose kind
                // depends on the attribute type. Anything else is handled by the LookupError
                // setting.
                foreach (Relation r in Rule.Relations)
                {
                    String Data = Row.FindByKey(r.Txt);
                    Lookup crm = LookupHelper.LookupValue(r.ForeignEntityName, r.ForeignCRMField, Data);

                    //HACK if entity is quote, we're looking for the uom since we need to use the lookupvalueuom
                    //later on to set defaultuomid correctly. Filtering on uomschedule since multiple UoMs can have the
                    //same name
                    if (EM.Name == EntityName.quote.ToString() && r.CRM.Name == "defaultuomid")																			   
                    {
                        uomr = r;
                        uom_name = Data;
                        // Skips the normal handling for defaultuomid. It is therefore never added
                        // from the plain lookup and never reported as a lookup error here; it is
                        // resolved after the loop.
                        continue;
                    }

                    //HACK if entity is quote, we're looking for the uomschid in order to search for uoms later when
                    //using lookupvalueuom
                    if (EM.Name == EntityName.quote.ToString() && r.CRM.Name == "defaultuomscheduleid")
                    {
                        // The schedule id is kept for the unit lookup, but execution carries on
                        // below, so defaultuomscheduleid is also added as an ordinary lookup
                        // property.
                        if (crm != null && !crm.IsNull)
                            uomschid = crm.Value;
                    }

                    if (crm != null && !crm.IsNull)
                    {
                        switch (r.CRM.Type)
                        {
                            #region Customer
                            // A customer reference needs the target type, which is taken from the
                            // relation's foreign entity name; the lookup supplies only the id.
                            case AttributeType.Customer:
                                CustomerProperty cupr = new CustomerProperty();
                                cupr.Name = r.CRM.Name;
                                Customer cu = new Customer();
                                cu.type = r.ForeignEntityName;
                                cu.Value = crm.Value;
                                cupr.Value = cu;
                                Properties.Add(cupr);
                                break;
                            #endregion
                            #region Lookup
                            case AttributeType.Lookup:
                                LookupProperty lpr = new LookupProperty();
                                lpr.Name = r.CRM.Name;
                                lpr.Value = crm;
                                Properties.Add(lpr);
                                break;
                            #endregion
                            #region EntityArray
                            // A party list is sent as an array of activityparty entities. Each
                            // relation contributes exactly one party, whose partyid is the
                            // looked-up reference.
                            case AttributeType.PartyList:
                                DynamicEntityArrayProperty deap = new DynamicEntityArrayProperty();
                                deap.Name = r.CRM.Name;
                                DynamicEntity de = new DynamicEntity();
                                de.Name = "activityparty";
                                LookupProperty dlpr = new LookupProperty();
                                dlpr.Name = "partyid";
                                dlpr.Value = crm;
                                de.Properties = new Property[] { dlpr };
                                deap.Value = new DynamicEntity[] { de };
                                Properties.Add(deap);
                                break;
                            #endregion
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // IgnoreProperty and UseEmptyValue have the same effect here: no property
                        // and an information message. Only IgnoreRecord drops the row, and
                        // unlisted settings skip the relation silently.
                        switch (Rule.Conflicts.LookupError)
                        {
                            case LookupErrorAction.IgnoreProperty:
                                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Lookup (" + r.ForeignEntityName + "." + r.ForeignCRMField + " = " + Data + ") not found or multiple matches. Relationship not created", Interfaces.MessageType.Information, Rule));
                                break;
                            case LookupErrorAction.IgnoreRecord:
                                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Lookup (" + r.ForeignEntityName + "." + r.ForeignCRMField + " = " + Data + ") not found or multiple matches. Record ignored", Interfaces.MessageType.Information, Rule));
                                IgnoreRow = true;
                                break;
                            case LookupErrorAction.UseEmptyValue:
                                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Lookup (" + r.ForeignEntityName + "." + r.ForeignCRMField + " = " + Data + ") not found or multiple matches. Relationship not created", Interfaces.MessageType.Information, Rule));
                                break;
                        }
                    }
                }

                //fix defaultuomid - use lookupvalueuom to lookup UoM on the UoMschedule referenced by uomschid above
                //only if there was an uomr set above in the same name the UoM we need
                if (uomr != null && uomschid != null)
                {
                    // Searches for the held unit name in the unit relation's foreign field,
                    // limited to the unit schedule found earlier. A unit found there is added
                    // under defaultuomid.
                    Lookup crmuom = LookupHelper.LookupValueUoM(uom_name, uomr.ForeignCRMField, (Guid)uomschid);
                    if (crmuom != null && !crmuom.IsNull)
                    {
                        LookupProperty defaultuomid = new LookupProperty();
                        defaultuomid.Name = "defaultuomid";
                        defaultuomid.Value = crmuom;
                        Properties.Add(defaultuomid);
                    }

                }

                #endregion
                #region Owner
                // OwnerFilter decides when owner handling runs: for updates when it is even, for
                // creates when it is at most 1. Traced: 0 runs for both, 1 for create only, 2 for
                // update only, and 3 for neither.
                if ((Id != null && Rule.OwnerFilter%2==0) || (Id == null && Rule.OwnerFilter<=1))
                {
                    // OwnerType 0 leaves the owner alone. OwnerType 1 reads the owner from a row
                    // column. OwnerType 2 derives the owner from a reference already built from
                    // this row, or from the existing record.
                    switch (Rule.OwnerType)
                    {
                        case 0:
                            break;
                        case 1:
                            // Rule.Owner names the column that holds the owner. The text is looked
                            // up in the owner entity by Rule.OwnerField.
                            String Data = Row.FindByKey(Rule.Owner);
                            try
                            {
                                OwnerProperty op = new OwnerProperty();
                                op.Value = new Owner();
                                CrmReference pr = new CrmReference();
                                // The ownership type of the imported entity decides whether the
                                // owner is looked up among users or teams. Other ownership types
                                // add no owner property.
                                switch (Rule.ImportObject.OwnershipType)
                                {
                                    case OwnershipTypes.None:
                                        //zero values will be set by the server
                                        break;
                                    case OwnershipTypes.UserOwned:
                                        // A user that cannot be resolved to a single record is
                                        // handled by LookupError, the same setting the relations
                                        // use.
                                        CrmReference crm = LookupHelper.LookupValue(EntityName.systemuser.ToString(), Rule.OwnerField, Data);
                                        if (crm != null && !crm.IsNull)
                                        {
                                            pr.type = EntityName.systemuser.ToString();
                                            pr.Value = crm.Value;
                                            op.Value.type = pr.type;
                                            op.Value.Value = pr.Value;

                                            // The property is named only after a successful
                                            // lookup, and only then is it added.
                                            op.Name = "ownerid";
                                            Properties.Add(op);
                                        }
                                        else
                                        {
                                            switch (Rule.Conflicts.LookupError)
                                            {
                                                case LookupErrorAction.IgnoreProperty:
                                                    IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Owner (" + Data + ") not found or multiple matches found. Property ignored", Interfaces.MessageType.Information, Rule));
                                                    break;
                                                case LookupErrorAction.IgnoreRecord:
                                                    IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Owner (" + Data + ") not found or multiple matches found. Record ignored", Interfaces.MessageType.Information, Rule));
                                                    IgnoreRow = true;
                                                    break;
                                                case LookupErrorAction.UseEmptyValue:
                                                    IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Owner (" + Data + ") not found or multiple matches found.", Interfaces.MessageType.Information, Rule));
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                        break;
                                    case OwnershipTypes.TeamOwned:
                                        crm = LookupHelper.LookupValue(EntityName.team.ToString(), Rule.OwnerField, Data);
                                        // As in the user branch, a team that is not found or is
                                        // ambiguous comes back null or IsNull.
                                        if (crm != null && !crm.IsNull)
                                        {
                                            pr.type = EntityName.team.ToString();
                                            pr.Value = crm.Value;
                                            op.Value.type = pr.type;
                                            op.Value.Value = pr.Value;
                                            // The team owner is added under the property name
                                            // "owner", while a user owner uses "ownerid". The same
                                            // pair of names appears in OwnerType 2 below.
                                            op.Name = "owner";
                                            Properties.Add(op);
                                        }
                                        else
                                        {
                                            switch (Rule.Conflicts.LookupError)
                                            {
                                                case LookupErrorAction.IgnoreProperty: 
                                                    IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Owner (" + Data + ") not found or multiple matches found. Property ignored", Interfaces.MessageType.Information, Rule));
                                                    break;
                                                case LookupErrorAction.IgnoreRecord:
                                                    IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Owner (" + Data + ") not found or multiple matches found. Record ignored", Interfaces.MessageType.Information, Rule));
                                                    IgnoreRow = true;
                                                    break;
                                                case LookupErrorAction.UseEmptyValue:
                                                    // Unlike the user branch, UseEmptyValue gives no
                                                    // message for a missing team.
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                        break;
                                    case OwnershipTypes.OrganizationOwned:
                                        //zero values will be set by the server
                                        break;
                                    case OwnershipTypes.BusinessOwned:
                                        break;
                                    default:
                                        break;
                                }
                            }
                            catch (ArgumentNullException)
                            {
                                if (Rule.Conflicts.LookupError == LookupErrorAction.IgnoreRecord)
                                {
                                    IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Owner (" + Data + ") not found in. Record ignored", Interfaces.MessageType.Information, Rule));
                                    IgnoreRow = true;
                                }
                                else if (Rule.Conflicts.LookupError == LookupErrorAction.IgnoreProperty)
                                {
                                    IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Owner (" + Data + ") not found in. Property ignored", Interfaces.MessageType.Information, Rule));
                                }
                            }
                            catch (FormatException)
                            {
                                if (Rule.Conflicts.LookupError == LookupErrorAction.IgnoreRecord)
                                {
                                    IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Owner (" + Data + ") not found in. Record ignored", Interfaces.MessageType.Information, Rule));
                                    IgnoreRow = true;
                                }
                                else if (Rule.Conflicts.LookupError == LookupErrorAction.IgnoreProperty)
                                {
                                    IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Owner (" + Data + ") not found in. Property ignored", Interfaces.MessageType.Information, Rule));
                                }
                            }
                            catch (Exception ex)
                            {
                                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Unexpected error: " + ex.Message, Interfaces.MessageType.Error, Rule));
                                throw;
                            }
                            break;
                        // Finds the reference property already built for Rule.LogicalUser and
                        // resolves its target to an owner. Because Properties.Find sees only what
                        // mappings and relations have added so far, this relies on that reference
                        // being built earlier in this method.
                        case 2:
                            // Only UserOwned and TeamOwned give the property a name. For the other
                            // ownership types no owner is looked up and none is set.
                            OwnerProperty lop = new OwnerProperty();
                            switch (Rule.ImportObject.OwnershipType)
                            {
                                case OwnershipTypes.None:
                                    //zero values will be set by the server
                                    break;
                                case OwnershipTypes.UserOwned:
                                    lop.Name = "ownerid";
                                    break;
                                case OwnershipTypes.TeamOwned:
                                    lop.Name = "owner";
                                    break;
                                case OwnershipTypes.OrganizationOwned:
                                    //zero values will be set by the server
                                    break;
                                case OwnershipTypes.BusinessOwned:
                                    break;
                                default:
                                    break;
                            }
                            Owner oldOwner = null;
                            // Left null when no owner name was chosen, so the type checks below
                            // fall to the else branch.
                            Property oldOwnerProperty = lop.Name == null ? null : Properties.Find(P => P.Name.Equals(Rule.LogicalUser));
                            if (oldOwnerProperty is CustomerProperty)
                            {
                                oldOwner = LookupHelper.LookupOwnerValue(((CustomerProperty)oldOwnerProperty).Value.type, ((CustomerProperty)oldOwnerProperty).Value.Value);
                            }
                            else if (oldOwnerProperty is LookupProperty)
                            {
                                oldOwner = LookupHelper.LookupOwnerValue(((LookupProperty)oldOwnerProperty).Value.type, ((LookupProperty)oldOwnerProperty).Value.Value);
                            }
                            else
                            {
                                // Leaves the OwnerType switch with no owner set. This happens when
                                // the ownership type has no owner name or the LogicalUser property
                                // is missing or is not a reference.
                                break;
                            }
                            // If the row's reference gives no owner and this is an update, the
                            // code reads the LogicalUser attribute from the existing record and
                            // resolves its owner instead. On create there is no fallback.
                            if (oldOwner != null)
                            {
                                lop.Value = oldOwner;
                                Properties.Add(lop);
                            }
                            else if (Id.HasValue)
                            {
                                CrmReference crm = LookupHelper.LookupAttributeValue(Rule.ImportObjectTypeName, Id.Value, Rule.LogicalUser);
                                if (crm != null && !crm.IsNull)
                                {
                                    // Uses the reference's name field as the entity type passed to
                                    // the owner lookup.
                                    oldOwner = LookupHelper.LookupOwnerValue(crm.name, crm.Value);
                                    if (oldOwner != null)
                                    {
                                        lop.Value = oldOwner;
                                        Properties.Add(lop);
                                    }
                                }
                            }

                            break;
                        default:
                            break;
                    }
                }
                #endregion
                #region Key
                // Only updates get a key, named after the entity's primary key attribute. Update
                // needs this key to identify the record; creates leave it out so the server
                // assigns the id.
                if (Id.HasValue)
                {
                    KeyProperty p = new KeyProperty();
                    p.Value = new Key();
                    p.Value.Value = Id.Value;
                    p.Name = Rule.ImportObject.PrimaryKey;
                    Properties.Add(p);
                }
                #endregion
                // Properties are assigned even for a dropped row, but the entity is discarded in
                // that case.
                E.Properties = Properties.ToArray();
                // Ignored and Failed are separate counters. A row dropped by a conflict setting
                // counts as ignored, while an exception anywhere above counts as failed.
                if (IgnoreRow)
                {
                    Summery.Ignored += 1;
                    return null;
                }
                return E;
            }
            catch (Exception e)
            {
                Summery.Failed += 1;
                // Newlines in the stack trace are replaced with semicolons so the whole message
                // stays on one line.
                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Unexpected error in GenerateEntity: " + e.Message + ": " + e.StackTrace.Replace('\n', ';'), Interfaces.MessageType.Error, Rule));
                return null;
            }
        }

        /// <summary>
        /// Sends the entity in a create request and returns the id the server assigned. On any
        /// failure it adds 1 to Failed, reports the error and returns Guid.Empty, which is how
        /// callers can tell that nothing was created. Created and the success message are reached
        /// only after Execute returns.
        /// </summary>
        public static Guid Create(DynamicEntity DE, ImportSummery Summery, Interfaces.ImportRow Row, ImportRule Rule)
        {
            try
            {
                TargetCreateDynamic target = new TargetCreateDynamic();
                target.Entity = DE;
                CreateRequest Request = new CreateRequest();
                Request.Target = target;
                CreateResponse r = (CreateResponse)Crm.Instance.Execute(Request);
                Summery.Created += 1;
                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Object successfully created", Interfaces.MessageType.Information, Rule));
                return r.id;
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // The SOAP detail's InnerXml is included because the server's error code and
                // description are inside it.
                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Creation of entity failed: " + ex.Message + ": " + ex.Detail.InnerXml, Interfaces.MessageType.Error, Rule));
                Summery.Failed += 1;
                return Guid.Empty;
            }
            catch (Exception ex)
            {
                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Creation of entity failed: " + ex.Message, Interfaces.MessageType.Error, Rule));
                Summery.Failed += 1;
                return Guid.Empty;
            }
        }
        /// <summary>
        /// Sends the entity as an update. The entity has to carry the key property that
        /// GenerateEntity adds when given an Id. Nothing is returned, so success shows only in
        /// Summery.Updated and the information message, and failure only in Summery.Failed and the
        /// error message.
        /// </summary>
        public static void Update(DynamicEntity DE, ImportSummery Summery, Interfaces.ImportRow Row, ImportRule Rule)
        {
            try
            {
                Crm.Instance.Update(DE);
                Summery.Updated += 1;
                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Object successfully updated", Interfaces.MessageType.Information, Rule));
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Update of entity failed: " + ex.Message + ": " + ex.Detail.InnerXml, Interfaces.MessageType.Error, Rule));
                Summery.Failed += 1;
            }
            catch (Exception ex)
            {
                IE.OnMessageCreated(new MessageEventArgs(Row.RowNumber, "Update of entity failed: " + ex.Message, Interfaces.MessageType.Error, Rule));
                Summery.Failed += 1;
            }

        }

        /// <summary>
        /// Both string branches send their text through here, and it currently returns the text
        /// unchanged.
        /// </summary>
        private static String FormatString(String s)
        {
            return s;
        }
    }
}

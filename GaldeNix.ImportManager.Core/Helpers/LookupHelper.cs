/*
 * Resolves values against the CRM web service and caches the answers in static dictionaries shared
 * by all callers. Lookups by attribute value, owner lookups and state lookups each keep their own
 * cache, keyed by the entity name joined with '$' to the search inputs, and Flush empties them
 * all. Value and owner lookups share _SyncObject, so they run one at a time across threads, while
 * state lookups use _StateSyncObject and can run beside them. Entity metadata comes from
 * Reflector.Instance, and every query goes through Crm.Instance.
 */
using System;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using GaldeNix.Tools.CrmProxy;
using System.Xml;

namespace GaldeNix.ImportManager.Core.Helpers
{
    public class LookupHelper
    {
        /// <summary>
        /// Guards _LookupCache and _OwnerLookupCache; it is public, so outside code can take the
        /// same lock.
        /// </summary>
        public static object _SyncObject = new object();
        //On filter / key
        private static Dictionary<string, Lookup> _LookupCache = new Dictionary<string, Lookup>();
        private static Dictionary<string, Owner> _OwnerLookupCache = new Dictionary<string, Owner>();
       public static object _StateSyncObject = new object();
        /// <summary>
        /// Maps the entity and record id key to the statecode text, guarded by _StateSyncObject.
        /// </summary>
        private static Dictionary<string, string> _StateLookupCache = new Dictionary<string, string>();

        /// <summary>
        /// Finds the one record of Entity whose Attribute equals SearchValue and returns its
        /// primary key as a Lookup of that entity type. Zero matches and several matches both give
        /// a Lookup marked IsNull, and those answers are cached like a hit; a service exception or
        /// any other exception is logged and gives null.
        /// </summary>
        public static Lookup LookupValue(string Entity, string Attribute, string SearchValue)
        {
            lock (_SyncObject)
            {
                // For Entity 'account', Attribute 'name' and SearchValue 'X' the key is
                // 'account$name$X'.
                string CacheKey = Entity + "$" + Attribute + "$" + SearchValue;
                if (_LookupCache.ContainsKey(CacheKey))
                {
                    return _LookupCache[CacheKey];
                }
                Lookup lookup = new Lookup();
                try
                {
                    lookup.type = Entity;
                    // The metadata supplies the primary key name, which is the only column
                    // requested.
                    EntityMetadata em = Reflector.Instance[Entity];
                    QueryExpression qe = new QueryExpression();
                    qe.EntityName = Entity;
                    qe.ColumnSet = new ColumnSet();
                    ((ColumnSet)qe.ColumnSet).Attributes = new string[] { em.PrimaryKey };

                    FilterExpression queryFilter = new FilterExpression();
                    queryFilter.FilterOperator = LogicalOperator.And;
                    queryFilter.Conditions = new ConditionExpression[1] { new ConditionExpression() };
                    queryFilter.Conditions[0].AttributeName = Attribute;
                    queryFilter.Conditions[0].Operator = ConditionOperator.Equal;
                    queryFilter.Conditions[0].Values = new object[] { SearchValue };
                    qe.Criteria = queryFilter;

                    RetrieveMultipleRequest req = new RetrieveMultipleRequest();
                    req.Query = qe;
                    req.ReturnDynamicEntities = true;
                    // Dynamic entities are requested so that each result can be read as a
                    // DynamicEntity with a Properties array.
                    RetrieveMultipleResponse rp = (RetrieveMultipleResponse)Crm.Instance.Execute(req);


                    switch (rp.BusinessEntityCollection.BusinessEntities.Length)
                    {
                        case 0:
                            lookup.IsNull = true;
                            break;
                        case 1:
                            // Only the primary key column was requested, so the first property of
                            // the single returned entity is read as its key, and that key's Guid
                            // becomes the lookup value.
                            lookup.Value = ((KeyProperty)((DynamicEntity)rp.BusinessEntityCollection.BusinessEntities[0]).Properties[0]).Value.Value;
                            break;
                        // More than one match is treated like no match, so an ambiguous search
                        // value never picks one of the records.
                        default:
                            lookup.IsNull = true;
                            break;
                    }
                }
                catch (SoapException ex)
                {
                    Trace.TraceError("LookupHelper: {0}", ex.ToString());
                    Trace.TraceError("LookupHelper: {0}", ex.Detail.InnerText);
                    lookup = null;
                }
                catch (Exception ex)
                {
                    Trace.TraceError("LookupHelper: {0}", ex.ToString());
                    lookup = null;
                }
                // Failed lookups are not cached, so the next call for that key asks again.
                if (lookup != null)
                    _LookupCache.Add(CacheKey, lookup);
                return lookup;
            }
        }
        /// <summary>
        /// Returns the owner of record Id of Entity. The owner type comes from the entity's
        /// ownership type, and the owner id comes from a FetchXML query on the entity's owner
        /// attribute.
        /// </summary>
        public static Owner LookupOwnerValue(string Entity, Guid Id)
        {
            lock (_SyncObject)
            {
                string CacheKey = Entity + "$" + Id.ToString();
                if (_OwnerLookupCache.ContainsKey(CacheKey))
                {
                    return _OwnerLookupCache[CacheKey];
                }
                Owner owner = new Owner();
                EntityMetadata em = Reflector.Instance[Entity];
                // Only user-owned and team-owned entities get an owner type; for any other
                // ownership type the type is left unset.
                switch (em.OwnershipType)
                {
                    case OwnershipTypes.UserOwned:
                        owner.type = EntityName.systemuser.ToString();
                        break;
                    case OwnershipTypes.TeamOwned:
                        owner.type = EntityName.team.ToString();
                        break;
                }
                string ownerAttribute = null;
                // Takes the first attribute whose type is Owner.
                foreach (AttributeMetadata attr in em.Attributes)
                {
                    if (attr.Type == AttributeType.Owner)
                    {
                        ownerAttribute = attr.Name;
                        break;
                    }
                }
                // An entity without an owner attribute returns null before any query, and nothing
                // is cached, so each later call repeats the metadata scan.
                if (ownerAttribute == null)
                    return null;
                string fetchXML = "<fetch mapping='logical'><entity name='{0}'><attribute name='{1}'/><filter type='and'><condition attribute='{2}' operator='eq' value='{3}'/></filter></entity></fetch>";
                // The 'B' format writes the Guid in braces, and that text is placed into the
                // condition value.
                string fetch = string.Format(fetchXML, Entity, ownerAttribute, em.PrimaryKey, Id.ToString("B"));
                XmlDocument retValue = new System.Xml.XmlDocument();
                // The fetch and the XML parse sit outside the try block, so their exceptions reach
                // the caller and leave nothing cached.
                retValue.LoadXml(Crm.Instance.Fetch(fetch));
                try
                {
                    // Exactly one result node gives the owner id, read from the owner attribute
                    // element; zero or several result nodes give an owner marked IsNull.
                    if (retValue["resultset"].ChildNodes.Count == 1)
                        owner.Value = new Guid(retValue["resultset"]["result"][ownerAttribute].InnerText);
                    else
                        owner.IsNull = true;
                }
                catch (Exception ex)
                {
                    Trace.TraceError("LookupOwnerHelper: {0}", ex.ToString());
                    Trace.TraceError("LookupOwnerHelper: {0}", retValue.OuterXml);
                    owner = null;
                }
                // Unlike LookupValue, this caches whatever was produced, including null after a
                // parse failure, so a failed key keeps returning null until Flush.
                _OwnerLookupCache.Add(CacheKey, owner);
                return owner;
            }
        }
        /// <summary>
        /// Reads a guid-valued attribute of one record. The result is not cached, and the method
        /// still holds _SyncObject while waiting on the service.
        /// </summary>
        public static Lookup LookupAttributeValue(string Entity, Guid Id, string Attribute)
        {
            lock (_SyncObject)
            {
                Lookup retLookup = new Lookup();

                EntityMetadata em = Reflector.Instance[Entity];
                // An attribute that the entity's metadata does not know returns an IsNull Lookup
                // without querying the service.
                if (em.GetAttribute(Attribute) == null)
                {
                    retLookup.IsNull = true;
                    return retLookup;
                }
                string fetchXML = "<fetch mapping='logical'><entity name='{0}'><attribute name='{1}'/><filter type='and'><condition attribute='{2}' operator='eq' value='{3}'/></filter></entity></fetch>";
                string fetch = string.Format(fetchXML, Entity, Attribute, em.PrimaryKey, Id.ToString("B"));
                XmlDocument retValue = new System.Xml.XmlDocument();
                retValue.LoadXml(Crm.Instance.Fetch(fetch));
                try
                {
                    // As in LookupOwnerValue, one result node gives the Guid read from the
                    // attribute element; a missing element or text that is not a Guid lands in the
                    // catch and returns null.
                    if (retValue["resultset"].ChildNodes.Count == 1)
                        retLookup.Value = new Guid(retValue["resultset"]["result"][Attribute].InnerText);
                    else
                        retLookup.IsNull = true;
                }
                catch (Exception ex)
                {
                    Trace.TraceError("LookupOwnerHelper: {0}", ex.ToString());
                    Trace.TraceError("LookupOwnerHelper: {0}", retValue.OuterXml);
                    retLookup = null;
                }
                return retLookup;
            }
        }
        /// <summary>
        /// Empties all three caches, each under the lock that guards it.
        /// </summary>
        public static void Flush()
        {
            // The two locks are taken one after the other, never together, so Flush never holds
            // both at once.
            lock (_SyncObject)
            {
                _LookupCache.Clear();
                _OwnerLookupCache.Clear();
            }
            lock (_StateSyncObject)
            {
                _StateLookupCache.Clear();
            }
        }
        /// <summary>
        /// Finds a unit of measure whose Attribute equals SearchValue within the unit schedule
        /// given by group, and returns its key the same way LookupValue does. It takes no lock and
        /// uses no cache, so every call goes to the service.
        /// </summary>
        public static Lookup LookupValueUoM(string SearchValue, string Attribute, Guid group)
        {
            Lookup lookup = new Lookup();
            try
            {
                lookup.type = EntityName.uom.ToString();
                EntityMetadata em = Reflector.Instance[EntityName.uom.ToString()];
                QueryExpression qe = new QueryExpression();
                qe.EntityName = EntityName.uom.ToString();
                qe.ColumnSet = new ColumnSet();
                ((ColumnSet)qe.ColumnSet).Attributes = new string[] { em.PrimaryKey };

                FilterExpression queryFilter = new FilterExpression();
                queryFilter.FilterOperator = LogicalOperator.And;
                // Both conditions are joined with And, so a name shared by units in different
                // schedules still resolves to the unit in group.
                queryFilter.Conditions = new ConditionExpression[2] { new ConditionExpression(), new ConditionExpression() };
                queryFilter.Conditions[0].AttributeName = Attribute;
                queryFilter.Conditions[0].Operator = ConditionOperator.Equal;
                queryFilter.Conditions[0].Values = new object[] { SearchValue };

                queryFilter.Conditions[1].AttributeName = "uomscheduleid";
                queryFilter.Conditions[1].Operator = ConditionOperator.Equal;
                queryFilter.Conditions[1].Values = new object[] { group };

                qe.Criteria = queryFilter;

                RetrieveMultipleRequest req = new RetrieveMultipleRequest();
                req.Query = qe;
                req.ReturnDynamicEntities = true;
                RetrieveMultipleResponse rp = (RetrieveMultipleResponse)Crm.Instance.Execute(req);

                switch (rp.BusinessEntityCollection.BusinessEntities.Length)
                {
                    case 0:
                        lookup.IsNull = true;
                        break;
                    case 1:
                        lookup.Value = ((KeyProperty)((DynamicEntity)rp.BusinessEntityCollection.BusinessEntities[0]).Properties[0]).Value.Value;
                        break;
                    default:
                        lookup.IsNull = true;
                        break;
                }
            }
            catch (SoapException ex)
            {
                Trace.TraceError("LookupValueUoM: {0}", ex.ToString());
                Trace.TraceError("LookupValueUoM: {0}", ex.Detail.InnerText);
                lookup = null;
            }
            catch (Exception ex)
            {
                Trace.TraceError("LookupValueUoM: {0}", ex.ToString());
                lookup = null;
            }

            return lookup;
        }

        /// <summary>
        /// Returns the statecode of a record, or null on any failure. Failures are not cached, so
        /// the next call for that record asks again.
        /// </summary>
        public static string LookupStateValue(string Entity, Guid Id)
        {
            string state;
            lock (_StateSyncObject)
            {
                // Keyed like the owner cache: 'account$' followed by the Guid in its default
                // hyphenated form, for example.
                string CacheKey = Entity + "$" + Id.ToString();
                if (_StateLookupCache.ContainsKey(CacheKey))
                {
                    return _StateLookupCache[CacheKey];
                }
                state = null;
                try
                {
                    TargetRetrieveDynamic dyn = new TargetRetrieveDynamic();
                    dyn.EntityId = Id;
                    dyn.EntityName = Entity;
                    ColumnSet cs = new ColumnSet();
                    // Only statecode is requested, so the first property of the returned entity is
                    // read as that state.
                    cs.Attributes = new string[] { "statecode" };

                    RetrieveRequest req = new RetrieveRequest();
                    req.ColumnSet = cs;
                    req.ReturnDynamicEntities = true;
                    req.Target = dyn;
                    RetrieveResponse rp = (RetrieveResponse)Crm.Instance.Execute(req);
                    DynamicEntity ent = (DynamicEntity)rp.BusinessEntity;
                    state = ((StateProperty)ent.Properties[0]).Value;

                }
                catch (SoapException ex)
                {
                    Trace.TraceError("LookupStateValue: {0}", ex.ToString());
                    Trace.TraceError("LookupStateValue: {0}", ex.Detail.InnerText);
                    state = null;
                }
                catch (Exception ex)
                {
                    Trace.TraceError("LookupStateValue: {0}", ex.ToString());
                    state = null;
                }
                // A null state from the service is returned but not cached, the same as a failure.
                if (state != null)
                    _StateLookupCache.Add(CacheKey, state);
                return state;
            }
        }
    }
}

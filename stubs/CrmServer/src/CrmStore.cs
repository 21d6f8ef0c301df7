// Stand-in for a CRM 3.0 server: the records, the metadata and the answers of crmservice.asmx and
// metadataservice.asmx, for the calls the project makes. Records live in memory for the
// server's lifetime, starting from the seed file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using GaldeNix.Tools.CrmProxy;

namespace GaldeNix.Stubs.CrmServer
{
    internal class CrmStore
    {
        private string _MetadataPath;
        private Metadata _Metadata;
        private DateTime _MetadataTime;
        private Dictionary<Guid, DynamicEntity> _Records = new Dictionary<Guid, DynamicEntity>();
        private Guid _UserId;

        /// <summary>
        /// The seed file holds DynamicEntity records under a Records element; the first systemuser
        /// in it is the calling user.
        /// </summary>
        public CrmStore(string MetadataPath, string RecordsPath)
        {
            _MetadataPath = MetadataPath;
            XmlSerializer seed = new XmlSerializer(typeof(DynamicEntity[]), new XmlRootAttribute("Records") { Namespace = "http://schemas.microsoft.com/crm/2006/WebServices" });
            using (Stream f = File.OpenRead(RecordsPath))
                foreach (DynamicEntity e in (DynamicEntity[])seed.Deserialize(f))
                    _Records.Add(IdOf(e), e);
            _UserId = IdOf(_Records.Values.First(e => e.Name == "systemuser"));
        }

        #region Metadata service

        /// <summary>
        /// The metadata file, read again whenever it changes.
        /// </summary>
        private Metadata Meta
        {
            get
            {
                DateTime time = File.GetLastWriteTimeUtc(_MetadataPath);
                if (_Metadata == null || time != _MetadataTime)
                {
                    using (Stream f = File.OpenRead(_MetadataPath))
                        _Metadata = (Metadata)new XmlSerializer(typeof(Metadata)).Deserialize(f);
                    _MetadataTime = time;
                }
                return _Metadata;
            }
        }

        /// <summary>
        /// The flags are ignored here and the whole file is returned, attributes and all. The CRM
        /// metadata service includes only what the flags ask for, so EntitiesOnly there gives
        /// entities without their attributes.
        /// </summary>
        public Metadata RetrieveMetadata(MetadataFlags flags)
        {
            return Meta;
        }

        public AttributeMetadata RetrieveAttributeMetadata(string entityName, string attributeName)
        {
            return Attribute(Entity(entityName), attributeName);
        }

        public string GetTimestamp()
        {
            return File.GetLastWriteTimeUtc(_MetadataPath).Ticks.ToString();
        }

        private EntityMetadata Entity(string Name)
        {
            EntityMetadata em = Meta.Entities.FirstOrDefault(e => e.Name == Name);
            if (em == null)
                throw new CrmFault("The entity '{0}' does not exist", Name);
            return em;
        }

        private AttributeMetadata Attribute(EntityMetadata Entity, string Name)
        {
            AttributeMetadata am = Entity.GetAttribute(Name);
            if (am == null)
                throw new CrmFault("The attribute '{0}' does not exist on the entity '{1}'", Name, Entity.Name);
            return am;
        }

        #endregion

        #region Crm service

        public Response Execute(Request Request)
        {
            if (Request is WhoAmIRequest)
            {
                DynamicEntity user = _Records[_UserId];
                return new WhoAmIResponse { UserId = _UserId, BusinessUnitId = ((LookupProperty)Get(user, "businessunitid")).Value.Value };
            }
            if (Request is RetrieveRequest)
            {
                RetrieveRequest r = (RetrieveRequest)Request;
                // A business-unit target ignores r.ColumnSet and fills every property that the
                // typed entity and the record share, whereas CRM returns only the requested
                // columns.
                if (r.Target is TargetRetrieveBusinessUnit)
                    return new RetrieveResponse { BusinessEntity = Typed(Find("businessunit", ((TargetRetrieveBusinessUnit)r.Target).EntityId)) };
                TargetRetrieveDynamic t = (TargetRetrieveDynamic)r.Target;
                return new RetrieveResponse { BusinessEntity = Columns(Find(t.EntityName, t.EntityId), r.ColumnSet, false) };
            }
            if (Request is RetrieveMultipleRequest)
                return RetrieveMultiple((QueryExpression)((RetrieveMultipleRequest)Request).Query);
            if (Request is CreateRequest)
                return new CreateResponse { id = Create(((TargetCreateDynamic)((CreateRequest)Request).Target).Entity) };
            if (Request is UpdateRequest)
            {
                Update(((TargetUpdateDynamic)((UpdateRequest)Request).Target).Entity);
                return new UpdateResponse();
            }
            if (Request is SetStateDynamicEntityRequest)
                return SetState((SetStateDynamicEntityRequest)Request);
            if (Request is AddMemberListRequest)
            {
                AddMemberListRequest r = (AddMemberListRequest)Request;
                Find("list", r.ListId);
                DynamicEntity member = Find(null, r.EntityId);
                return new AddMemberListResponse { Id = Create(new DynamicEntity { Name = "listmember", Properties = new Property[] {
                    new LookupProperty { Name = "listid", Value = new Lookup { type = "list", Value = r.ListId } },
                    new LookupProperty { Name = "entityid", Value = new Lookup { type = member.Name, Value = r.EntityId } } } }) };
            }
            throw new CrmFault("The request '{0}' is not supported", Request.GetType().Name);
        }

        /// <summary>
        /// Answers the FetchXML the project sends: attributes of the records whose conditions hold,
        /// or with aggregate='true' the count under the attribute's alias.
        /// </summary>
        public string Fetch(string fetchXml)
        {
            XmlDocument fetch = new XmlDocument();
            fetch.LoadXml(fetchXml);
            XmlElement entity = fetch.DocumentElement["entity"];
            EntityMetadata em = Entity(entity.GetAttribute("name"));
            // Only attribute elements are read. An all-attributes element, which CRM answers with
            // every column, gives results with no columns here.
            List<XmlElement> attributes = entity.SelectNodes("attribute").OfType<XmlElement>().ToList();
            attributes.ForEach(a => Attribute(em, a.GetAttribute("name")));
            XmlElement filter = entity["filter"];
            List<XmlElement> conditions = entity.SelectNodes("filter/condition").OfType<XmlElement>().ToList();
            foreach (XmlElement c in conditions)
            {
                Attribute(em, c.GetAttribute("attribute"));
                // Only eq and ne are accepted. CRM FetchXML also has operators such as like, null,
                // in and lt, which fault here.
                if (c.GetAttribute("operator") != "eq" && c.GetAttribute("operator") != "ne")
                    throw new CrmFault("The condition operator '{0}' is not supported", c.GetAttribute("operator"));
            }
            List<DynamicEntity> rows = Rows(em.Name, filter != null && filter.GetAttribute("type") == "or",
                conditions.Select(c => new ConditionExpression { AttributeName = c.GetAttribute("attribute"),
                    Operator = c.GetAttribute("operator") == "eq" ? ConditionOperator.Equal : ConditionOperator.NotEqual,
                    Values = new object[] { c.GetAttribute("value") } }));

            StringBuilder result = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(result, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("resultset");
                if (fetch.DocumentElement.GetAttribute("aggregate") == "true")
                {
                    w.WriteStartElement("result");
                    w.WriteElementString(attributes[0].GetAttribute("alias"), rows.Count.ToString());
                    w.WriteEndElement();
                }
                else
                    foreach (DynamicEntity row in rows)
                    {
                        w.WriteStartElement("result");
                        foreach (XmlElement a in attributes)
                        {
                            Property p = Get(row, a.GetAttribute("name"));
                            if (p != null)
                                w.WriteElementString(p.Name, Text(p));
                        }
                        w.WriteEndElement();
                    }
                w.WriteEndElement();
            }
            return result.ToString();
        }

        /// <summary>
        /// Returns the record as its typed entity, filled from the record's properties of the
        /// same names.
        /// </summary>
        public BusinessEntity Retrieve(string entityName, Guid id, ColumnSetBase columnSet)
        {
            // The columnSet is ignored, unlike CRM, which returns only the columns asked for.
            return Typed(Find(entityName, id));
        }

        public void Update(BusinessEntity entity)
        {
            DynamicEntity e = entity as DynamicEntity;
            if (e == null)
                throw new CrmFault("Only dynamic entities can be updated");
            EntityMetadata em = Entity(e.Name);
            KeyProperty key = (e.Properties ?? new Property[0]).OfType<KeyProperty>().FirstOrDefault(p => p.Name == em.PrimaryKey);
            if (key == null)
                throw new CrmFault("The entity '{0}' has no key property '{1}'", e.Name, em.PrimaryKey);
            DynamicEntity record = Find(e.Name, key.Value.Value);
            Check(em, e);
            foreach (Property p in e.Properties.Where(p => p != key))
                Set(record, p);
            Print("Updated", record);
        }

        private RetrieveMultipleResponse RetrieveMultiple(QueryExpression Query)
        {
            EntityMetadata em = Entity(Query.EntityName);
            ConditionExpression[] conditions = Query.Criteria == null || Query.Criteria.Conditions == null ? new ConditionExpression[0] : Query.Criteria.Conditions;
            foreach (ConditionExpression c in conditions)
                Attribute(em, c.AttributeName);
            List<DynamicEntity> rows = Rows(em.Name, Query.Criteria != null && Query.Criteria.FilterOperator == LogicalOperator.Or, conditions);
            return new RetrieveMultipleResponse { BusinessEntityCollection = new BusinessEntityCollection {
                BusinessEntities = rows.Select(r => Columns(r, Query.ColumnSet, true)).ToArray() } };
        }

        /// <summary>
        /// Stores a new record under a new id, owned by the caller unless an owner is given, in
        /// the entity's first state and that state's default status.
        /// </summary>
        private Guid Create(DynamicEntity Entity)
        {
            EntityMetadata em = this.Entity(Entity.Name);
            Check(em, Entity);
            Guid id = Guid.NewGuid();
            DynamicEntity record = new DynamicEntity { Name = Entity.Name, Properties = new Property[] {
                new KeyProperty { Name = em.PrimaryKey, Value = new Key { Value = id } } } };
            foreach (Property p in Entity.Properties ?? new Property[0])
                Set(record, p);
            AttributeMetadata owner = em.Attributes.FirstOrDefault(a => a.Type == AttributeType.Owner);
            if (owner != null && Get(record, owner.Name) == null)
                Set(record, new OwnerProperty { Name = owner.Name, Value = new Owner { type = "systemuser", Value = _UserId } });
            StateAttributeMetadata state = em.Attributes.OfType<StateAttributeMetadata>().FirstOrDefault();
            StatusAttributeMetadata status = em.Attributes.OfType<StatusAttributeMetadata>().FirstOrDefault();
            if (state != null && status != null)
            {
                Set(record, new StateProperty { Name = state.Name, Value = state.Options[0].Description });
                Set(record, new StatusProperty { Name = status.Name, Value = new Status { Value = state.Options[0].DefaultStatus } });
            }
            _Records.Add(id, record);
            Print("Created", record);
            return id;
        }

        /// <summary>
        /// Sets statecode to the state named and statuscode to the status given, or to the state's
        /// default status when the status is negative.
        /// </summary>
        private SetStateDynamicEntityResponse SetState(SetStateDynamicEntityRequest Request)
        {
            DynamicEntity record = Find(Request.Entity.Name, Request.Entity.Id);
            EntityMetadata em = Entity(record.Name);
            StateAttributeMetadata state = em.Attributes.OfType<StateAttributeMetadata>().FirstOrDefault();
            StatusAttributeMetadata status = em.Attributes.OfType<StatusAttributeMetadata>().FirstOrDefault();
            StateOption so = state == null ? null : state.Options.FirstOrDefault(o => o.Description == Request.State);
            if (so == null)
                throw new CrmFault("The state '{0}' does not exist on the entity '{1}'", Request.State, record.Name);
            int code = Request.Status < 0 ? so.DefaultStatus : Request.Status;
            if (!status.Options.Any(o => o.OptionValue == code && o.State == so.OptionValue))
                throw new CrmFault("The status {0} is not valid for the state '{1}'", code, Request.State);
            Set(record, new StateProperty { Name = state.Name, Value = so.Description });
            Set(record, new StatusProperty { Name = status.Name, Value = new Status { Value = code } });
            Print("State set", record);
            return new SetStateDynamicEntityResponse();
        }

        #endregion

        #region Records

        private Guid IdOf(DynamicEntity Record)
        {
            return ((KeyProperty)Get(Record, Entity(Record.Name).PrimaryKey)).Value.Value;
        }

        /// <summary>
        /// The record with the id, of the entity named (any entity when null).
        /// </summary>
        private DynamicEntity Find(string EntityName, Guid Id)
        {
            if (EntityName != null)
                Entity(EntityName);
            DynamicEntity record;
            if (!_Records.TryGetValue(Id, out record) || (EntityName != null && record.Name != EntityName))
                throw new CrmFault("The {0} record with id {1} does not exist", EntityName ?? "", Id.ToString("B"));
            return record;
        }

        /// <summary>
        /// Faults on an attribute the entity lacks, or on a reference to a record that does not exist.
        /// </summary>
        private void Check(EntityMetadata Entity, DynamicEntity Record)
        {
            foreach (Property p in Record.Properties ?? new Property[0])
            {
                Attribute(Entity, p.Name);
                CrmReference reference = ValueOf(p) as CrmReference;
                if (reference != null && !reference.IsNull)
                    Find(null, reference.Value);
            }
        }

        private List<DynamicEntity> Rows(string EntityName, bool Or, IEnumerable<ConditionExpression> Conditions)
        {
            return _Records.Values.Where(r => r.Name == EntityName && (Or
                ? Conditions.Any(c => Holds(r, c))
                : Conditions.All(c => Holds(r, c)))).ToList();
        }

        /// <summary>
        /// Equal and NotEqual on the first value; a missing or null value never holds. Guids
        /// compare as guids, everything else as text without regard to case.
        /// </summary>
        private static bool Holds(DynamicEntity Record, ConditionExpression Condition)
        {
            Property p = Get(Record, Condition.AttributeName);
            string a = p == null ? null : Text(p);
            object v = Condition.Values[0];
            string b = v is Guid ? ((Guid)v).ToString("B") : Convert.ToString(v, CultureInfo.InvariantCulture);
            if (a == null)
                return false;
            Guid ga, gb;
            bool same = Guid.TryParse(a, out ga) && Guid.TryParse(b, out gb) ? ga == gb : string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
            return same == (Condition.Operator == ConditionOperator.Equal);
        }

        /// <summary>
        /// The requested columns the record has (all for AllColumns), the primary key first when
        /// KeyFirst is set.
        /// </summary>
        private DynamicEntity Columns(DynamicEntity Record, ColumnSetBase ColumnSet, bool KeyFirst)
        {
            EntityMetadata em = Entity(Record.Name);
            IEnumerable<string> names = Record.Properties.Select(p => p.Name);
            if (ColumnSet is ColumnSet)
            {
                names = (((ColumnSet)ColumnSet).Attributes ?? new string[0]).Select(n => Attribute(em, n).Name).ToList();
                if (KeyFirst)
                    names = new string[] { em.PrimaryKey }.Concat(names).Distinct();
            }
            return new DynamicEntity { Name = Record.Name, Properties = names.Select(n => Get(Record, n)).Where(p => p != null).ToArray() };
        }

        private static BusinessEntity Typed(DynamicEntity Record)
        {
            Type type = typeof(BusinessEntity).Assembly.GetType(typeof(BusinessEntity).Namespace + "." + Record.Name);
            if (type == null || !type.IsSubclassOf(typeof(BusinessEntity)))
                throw new CrmFault("The entity '{0}' has no typed form", Record.Name);
            BusinessEntity typed = (BusinessEntity)Activator.CreateInstance(type);
            foreach (PropertyInfo member in type.GetProperties())
            {
                Property p = Get(Record, member.Name);
                object value = p == null ? null : ValueOf(p);
                if (member.PropertyType.IsInstanceOfType(value))
                    member.SetValue(typed, value, null);
            }
            return typed;
        }

        private static Property Get(DynamicEntity Record, string Name)
        {
            return Record.Properties.FirstOrDefault(p => p.Name == Name);
        }

        private static void Set(DynamicEntity Record, Property Value)
        {
            List<Property> properties = Record.Properties.Where(p => p.Name != Value.Name).ToList();
            properties.Add(Value);
            Record.Properties = properties.ToArray();
        }

        private static object ValueOf(Property Property)
        {
            return Property.GetType().GetProperty("Value").GetValue(Property, null);
        }

        /// <summary>
        /// A property's value as text: null when unset or IsNull, guids as {GUID}.
        /// </summary>
        private static string Text(Property Property)
        {
            object v = ValueOf(Property);
            if (v is DynamicEntity[])
                return string.Join(",", ((DynamicEntity[])v).SelectMany(e => e.Properties).Select(Text));
            PropertyInfo inner = v == null || v is string ? null : v.GetType().GetProperty("Value");
            PropertyInfo isNull = inner == null ? null : v.GetType().GetProperty("IsNull");
            if (isNull != null && (bool)isNull.GetValue(v, null))
                return null;
            if (inner != null)
                v = inner.GetValue(v, null);
            return v is Guid ? ((Guid)v).ToString("B").ToUpperInvariant() : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        private static void Print(string What, DynamicEntity Record)
        {
            Console.WriteLine("{0} {1}: {2}", What, Record.Name, string.Join("; ", Record.Properties.Select(p => p.Name + "=" + Text(p))));
        }

        #endregion
    }
}

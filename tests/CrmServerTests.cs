using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GaldeNix.ImportManager.Core;
using GaldeNix.ImportManager.Core.Helpers;
using GaldeNix.ImportManager.Interfaces;
using GaldeNix.Tools.CrmProxy;
using Xunit;

namespace GaldeNix.ImportManager.Tests
{
    /// <summary>
    /// The CRM calls of Core through the stand-in server, against its seed records
    /// (stubs/CrmServer/Records.xml) and records the tests create under names of their own.
    /// </summary>
    [Collection("CrmServer")]
    public class CrmServerTests
    {
        /// <summary>
        /// The ids of the seed records the assertions expect; each must equal an id in the server's
        /// records file.
        /// </summary>
        static readonly Guid User = Seed(1), BusinessUnit = Seed(2), Team = Seed(4), List = Seed(5), WeightSchedule = Seed(9), WeightUnit = Seed(10);
        readonly List<string> Messages = new List<string>();
        readonly CrmServerFixture _Server;

        /// <summary>
        /// Connect undoes URL changes such as the one in Lookups_ThatFailedAreAskedAgain, and Flush
        /// keeps cached lookup results from passing from one test to the next.
        /// </summary>
        public CrmServerTests(CrmServerFixture Server)
        {
            _Server = Server;
            Server.Connect();
            LookupHelper.Flush();
            DynamicEntityHelper.IE = new ImportEngine();
            DynamicEntityHelper.IE.MessageCreated += (s, e) => Messages.Add(e.Message);
        }

        #region Helpers
        /// <summary>
        /// Pads n to the twelve-digit last group, e.g. 5 gives
        /// 00000000-0000-0000-0000-000000000005.
        /// </summary>
        static Guid Seed(int n) { return new Guid("00000000-0000-0000-0000-" + n.ToString("D12")); }

        /// <summary>
        /// Takes alternating column names and values, e.g. Row("G", "Weight", "U", "Primary Unit")
        /// gives two columns; an odd count indexes past the end and throws.
        /// </summary>
        static ImportRow Row(params string[] KeysAndValues)
        {
            ImportRow row = new ImportRow();
            for (int i = 0; i < KeysAndValues.Length; i += 2)
                row.Columns.Add(new KeyValueProperty(KeysAndValues[i], KeysAndValues[i + 1]));
            return row;
        }

        /// <summary>
        /// The type code is read from ImportObject only after the type name has been set.
        /// </summary>
        static ImportRule Rule(string Entity)
        {
            ImportRule rule = new ImportRule();
            rule.ImportObjectTypeName = Entity;
            rule.ImportObjectType = rule.ImportObject.ObjectTypeCode;
            return rule;
        }

        static AttributeMetadata Attr(string Entity, string Name) { return Reflector.Instance[Entity].GetAttribute(Name); }

        /// <summary>
        /// Each call gets its own summary and state, so one generation doesn't affect the next.
        /// </summary>
        static DynamicEntity Generate(ImportRule Rule, ImportRow Row) { return DynamicEntityHelper.GenerateEntity(Rule, Row, null, new ImportSummery(), new DynamicState()); }

        /// <summary>
        /// Single throws when the property is missing or repeated, so either case fails the test.
        /// </summary>
        static T Prop<T>(DynamicEntity Entity, string Name) where T : Property { return (T)Entity.Properties.Single(p => p.Name == Name); }

        /// <summary>
        /// Creates a record straight through the CRM service, not through DynamicEntityHelper, and
        /// returns the id from the CreateResponse.
        /// </summary>
        static Guid Create(string Entity, string Attribute, string Value)
        {
            DynamicEntity e = new DynamicEntity { Name = Entity, Properties = new Property[] { new StringProperty { Name = Attribute, Value = Value } } };
            return ((CreateResponse)Crm.Instance.Execute(new CreateRequest { Target = new TargetCreateDynamic { Entity = e } })).id;
        }
        #endregion

        #region LookupHelper
        [Fact]
        public void LookupValue_OneMatchGivesItsId_NoneOrSeveralGiveIsNull_AFaultGivesNull()
        {
            // One match gives its id; no match gives a value that is IsNull; an unknown field
            // makes the server fault, and that gives null itself, not an IsNull value.
            Assert.Equal(Team, LookupHelper.LookupValue("team", "name", "Sales Team").Value);
            Assert.True(LookupHelper.LookupValue("team", "name", "Nobody").IsNull);
            // The same unit name that LookupValueUoM finds inside one schedule is expected to give
            // IsNull here, where no schedule narrows the search.
            Assert.True(LookupHelper.LookupValue("uom", "name", "Primary Unit").IsNull);
            Assert.Null(LookupHelper.LookupValue("team", "nosuchfield", "x"));
        }

        [Fact]
        public void LookupValueUoM_FindsTheUnitInsideItsSchedule()
        {
            Assert.Equal(WeightUnit, LookupHelper.LookupValueUoM("Primary Unit", "name", WeightSchedule).Value);
        }

        [Fact]
        public void OwnerStateAndAttributeLookups()
        {
            // The seed list is owned by the seed user, so its type is systemuser; an id with no
            // record gives a null state.
            Owner owner = LookupHelper.LookupOwnerValue("list", List);
            Assert.Equal(User, owner.Value);
            Assert.Equal("systemuser", owner.type);
            Assert.Equal("Active", LookupHelper.LookupStateValue("list", List));
            Assert.Null(LookupHelper.LookupStateValue("list", Guid.NewGuid()));
            Assert.Equal(BusinessUnit, LookupHelper.LookupAttributeValue("systemuser", User, "businessunitid").Value);
        }

        [Fact]
        public void Lookups_ThatFailedAreAskedAgain()
        {
            // Nothing listens on port 1, so both calls fail and return null.
            Crm.Url = "http://127.0.0.1:1/mscrmservices/2006/crmservice.asmx";
            Assert.Null(LookupHelper.LookupValue("team", "name", "Sales Team"));
            Assert.Null(LookupHelper.LookupStateValue("list", List));

            // Once reconnected, the same calls succeed within the same test, which shows the
            // failed results were not cached.
            _Server.Connect();
            Assert.Equal(Team, LookupHelper.LookupValue("team", "name", "Sales Team").Value);
            Assert.Equal("Active", LookupHelper.LookupStateValue("list", List));
        }
        #endregion

        #region Reflector
        [Fact]
        public void Reflector_ReadsTimestampMetadataAndPicklistsFromTheServer()
        {
            // Metadata is read from the server: 4301 maps to listmember, and picklist labels are
            // matched regardless of case, so CONSULTING gives 3; an unknown label gives an IsNull
            // value.
            Assert.False(string.IsNullOrEmpty(Reflector.Instance.Timestamp));
            Assert.Equal("listmember", Reflector.Instance[4301].Name);
            Assert.Equal(3, Reflector.Instance.RetrivePicklistValueByName("account", "industrycode", "CONSULTING").Value);
            Assert.True(Reflector.Instance.RetrivePicklistValueByName("account", "industrycode", "Mining").IsNull);
        }
        #endregion

        #region DynamicEntityHelper
        [Fact]
        public void GenerateEntity_Picklists()
        {
            ImportRule rule = Rule("account");
            rule.FieldMappings.Add(new FieldMapping("Industry", Attr("account", "industrycode")));
            // The lowercase label agriculture still maps to 2; an unknown label keeps the property
            // with an IsNull value until PicklistError is set to IgnoreRecord, after which the
            // whole entity is dropped.
            Assert.Equal(2, Prop<PicklistProperty>(Generate(rule, Row("Industry", "agriculture")), "industrycode").Value.Value);
            Assert.True(Prop<PicklistProperty>(Generate(rule, Row("Industry", "Mining")), "industrycode").Value.IsNull);
            rule.Conflicts.PicklistError = LookupErrorAction.IgnoreRecord;
            Assert.Null(Generate(rule, Row("Industry", "Mining")));

            ImportRule list = Rule("list");
            list.FieldMappings.Add(new FieldMapping("Type", Attr("list", "createdfromcode")));
            // A list's createdfromcode is an entity-name reference, so the label Contact becomes
            // the entity name contact.
            Assert.Equal("contact", Prop<EntityNameReferenceProperty>(Generate(list, Row("Type", "Contact")), "createdfromcode").Value.Value);
        }

        [Fact]
        public void GenerateEntity_LookupCustomerAndPartyListRelations()
        {
            // A fresh name lets each lookup match only the records made here, even though earlier
            // runs left records behind in the same server.
            string name = "Relation " + Guid.NewGuid();
            Guid account = Create("account", "name", name), contact = Create("contact", "lastname", name);

            ImportRule rule = Rule("account");
            rule.Relations.Add(new Relation(Attr("account", "primarycontactid"), "C", "contact", "lastname"));
            Assert.Equal(contact, Prop<LookupProperty>(Generate(rule, Row("C", name)), "primarycontactid").Value.Value);
            rule.Conflicts.LookupError = LookupErrorAction.IgnoreRecord;
            // With LookupError set to IgnoreRecord, a relation that finds nothing drops the whole
            // record.
            Assert.Null(Generate(rule, Row("C", "Nobody")));

            ImportRule quote = Rule("quote");
            quote.Relations.Add(new Relation(Attr("quote", "customerid"), "A", "account", "name"));
            // A customer relation yields a Customer that carries both the id and its entity type.
            Customer customer = Prop<CustomerProperty>(Generate(quote, Row("A", name)), "customerid").Value;
            Assert.Equal(account, customer.Value);
            Assert.Equal("account", customer.type);

            ImportRule call = Rule("phonecall");
            call.Relations.Add(new Relation(Attr("phonecall", "to"), "C", "contact", "lastname"));
            // A party-list field holds an array of party entities; the single party's partyid must
            // point at the contact.
            DynamicEntity party = Prop<DynamicEntityArrayProperty>(Generate(call, Row("C", name)), "to").Value.Single();
            Assert.Equal(contact, Prop<LookupProperty>(party, "partyid").Value.Value);
        }

        [Fact]
        public void GenerateEntity_OwnerFollowsTheOwnershipType()
        {
            // Builds a rule whose owner comes from column O looked up by the given field, and
            // returns the owner value, or null when the generated entity has no owner property.
            Func<string, string, string, Owner> owner = (entity, field, value) =>
            {
                ImportRule rule = Rule(entity);
                rule.OwnerType = 1;
                rule.Owner = "O";
                rule.OwnerField = field;
                return Generate(rule, Row("O", value)).Properties.OfType<OwnerProperty>().Select(p => p.Value).SingleOrDefault();
            };
            Owner user = owner("account", "fullname", "Test User"), team = owner("new_project", "name", "Sales Team");
            Assert.Equal(new object[] { User, "systemuser", Team, "team" }, new object[] { user.Value, user.type, team.Value, team.type });
            // uom gets no owner even though Sales Team names a team, and a name that matches
            // nothing gives none either.
            Assert.Null(owner("uom", "name", "Sales Team"));
            Assert.Null(owner("new_project", "name", "Nobody"));

            ImportRule ignore = Rule("new_project");
            ignore.OwnerType = 1;
            ignore.Owner = "O";
            ignore.OwnerField = "name";
            ignore.Conflicts.LookupError = LookupErrorAction.IgnoreProperty;
            // With IgnoreProperty, the entity is still generated, only without an owner property.
            Assert.Empty(Generate(ignore, Row("O", "Nobody")).Properties.OfType<OwnerProperty>());
        }

        [Fact]
        public void GenerateEntity_QuoteDefaultUnitIsLookedUpInItsSchedule()
        {
            ImportRule rule = Rule("quote");
            rule.Relations.Add(new Relation(Attr("quote", "defaultuomscheduleid"), "G", "uomschedule", "name"));
            rule.Relations.Add(new Relation(Attr("quote", "defaultuomid"), "U", "uom", "name"));
            // The unit is looked up inside the schedule named in column G, so Primary Unit
            // resolves to the Weight schedule's unit, which a plain name lookup does not find.
            Assert.Equal(WeightUnit, Prop<LookupProperty>(Generate(rule, Row("G", "Weight", "U", "Primary Unit")), "defaultuomid").Value.Value);
        }

        [Fact]
        public void CreateAndUpdate_CountResultsAndReportFaults()
        {
            ImportRule rule = Rule("account");
            ImportSummery summery = new ImportSummery();
            DynamicEntity entity = new DynamicEntity { Name = "account", Properties = new Property[] { new StringProperty { Name = "name", Value = "Created" } } };
            // Create returns the new id, which the key below uses to make Update change that same
            // record.
            Guid id = DynamicEntityHelper.Create(entity, summery, Row(), rule);

            KeyProperty key = new KeyProperty { Name = "accountid", Value = new Key { Value = id } };
            // The id in the name keeps the lookup below unique across runs.
            entity.Properties = new Property[] { key, new StringProperty { Name = "name", Value = "Updated " + id } };
            DynamicEntityHelper.Update(entity, summery, Row(), rule);
            Assert.Equal(id, LookupHelper.LookupValue("account", "name", "Updated " + id).Value);

            entity.Properties = new Property[] { key, new StringProperty { Name = "nosuchfield", Value = "x" } };
            DynamicEntityHelper.Update(entity, summery, Row(), rule);
            // An unknown attribute makes both calls fail: Create returns Guid.Empty, and the
            // totals are 1 created, 1 updated and 2 failed.
            Assert.Equal(Guid.Empty, DynamicEntityHelper.Create(entity, summery, Row(), rule));
            Assert.Equal(new[] { 1, 1, 2 }, new[] { summery.Created, summery.Updated, summery.Failed });
            Assert.Contains(Messages, m => m.StartsWith("Update of entity failed") && m.Contains("nosuchfield"));
        }
        #endregion

        #region ImportEngine
        [Fact]
        public void ImportEngine_AddsListMembersAndIgnoresRowsWithoutAList_ValidationAddsNone()
        {
            string name = "Member " + Guid.NewGuid();
            Create("account", "name", name);
            ImportRule rule = Rule("listmember");
            rule.Relations.Add(new Relation(Attr("listmember", "entityid"), "Account", "account", "name"));
            rule.Relations.Add(new Relation(Attr("listmember", "listid"), "List", "list", "listname"));
            // Two rows: the first names a seed list, and the second names a list that doesn't
            // exist, so it is ignored rather than created.
            RowsPlugin plugin = new RowsPlugin("Account", name, "List", "Newsletter", "Account", name, "List", "Missing");
            rule.Plugin = plugin;
            ImportRuleSet set = new ImportRuleSet();
            set.Rules.Add(rule);

            new ImportEngine().ExecuteImportSynchronized(set);

            Assert.Equal(new[] { 1, 1 }, new[] { rule.Summery.Created, rule.Summery.Ignored });
            // Exactly one row is reported back to the plugin, the created one, with a real id.
            Assert.Equal(RowStatus.Created, plugin.Filled.Single().Key);
            Assert.NotEqual(Guid.Empty, plugin.Filled.Single().Value);

            string other = "Member " + Guid.NewGuid();
            Guid account = Create("account", "name", other);
            rule.Plugin = plugin = new RowsPlugin("Account", other, "List", "Newsletter");
            // The same rule set runs again in validation mode with a new plugin and a fresh
            // account.
            new ImportEngine { OnlyValidation = true }.ExecuteImportSynchronized(set);

            // Created is 0 after this run, so the counts from the first run do not carry over; the
            // row is still reported as Created, but with an empty id.
            Assert.Equal(0, rule.Summery.Created);
            Assert.Contains(new KeyValuePair<RowStatus, Guid>(RowStatus.Created, Guid.Empty), plugin.Filled);
            // The fetch result contains no <result> element, so no list member was written for the
            // new account.
            Assert.DoesNotContain("<result>", Crm.Instance.Fetch("<fetch mapping='logical'><entity name='listmember'><attribute name='listmemberid'/>"
                + "<filter type='and'><condition attribute='entityid' operator='eq' value='" + account + "'/></filter></entity></fetch>"));
        }

        [Fact]
        public void ImportEngine_APluginFaultEndsTheRunWithAnError()
        {
            ImportRule rule = Rule("account");
            rule.Plugin = new RowsPlugin("NoSuchColumn", "x");
            ImportRuleSet set = new ImportRuleSet();
            set.Rules.Add(rule);
            ImportEngine engine = new ImportEngine();
            engine.MessageCreated += (s, e) => Messages.Add(e.Message);
            ManualResetEvent completed = new ManualResetEvent(false);
            engine.ImportCompleted += (s, e) => completed.Set();

            // ExecuteImport returns without waiting, so the test blocks on ImportCompleted for up
            // to 30 seconds before checking the messages.
            engine.ExecuteImport(set);

            Assert.True(completed.WaitOne(30000));
            // The message names the plugin by its Name and Version and carries the text of the
            // exception that Single threw in FillRow.
            Assert.Contains("Plugin Rows (1) failed in FillRow: Sequence contains no matching element", Messages);
        }

        /// <summary>
        /// Gives rows of two columns each, and keeps what the engine reports back.
        /// </summary>
        class RowsPlugin : IPlugin
        {
            /// <summary>
            /// Queued as key, value, key, value; each FillRow takes up to two pairs.
            /// </summary>
            readonly Queue<string> _Values;
            public readonly List<KeyValuePair<RowStatus, Guid>> Filled = new List<KeyValuePair<RowStatus, Guid>>();

            public RowsPlugin(params string[] KeysAndValues) { _Values = new Queue<string>(KeysAndValues); }

            public bool FillRow(ImportRow Row)
            {
                for (int i = 0; i < 2 && _Values.Count > 0; i++)
                {
                    string key = _Values.Dequeue();
                    // Single throws when no column has the key, which is how the fault test makes
                    // the plugin fail.
                    Row.Columns.Single(c => c.Key == key).Value = _Values.Dequeue();
                }
                // Reports whether the row counts, going by its number: with the two rows queued in
                // the list-member test, both are handled.
                return Row.RowNumber <= 2;
            }

            /// <summary>
            /// Keeps each status and id the engine reports, for the assertions on Filled.
            /// </summary>
            public void RowFilled(int RowNumber, RowStatus RowStatus, Guid ObjectID) { Filled.Add(new KeyValuePair<RowStatus, Guid>(RowStatus, ObjectID)); }
            public Guid Id { get { return Guid.Empty; } }
            public string Name { get { return "Rows"; } }
            public string Description { get { return null; } }
            public string Version { get { return "1"; } }
            public string Company { get { return null; } }
            public Uri Website { get { return null; } }
            public Dictionary<string, string> ConfigSettings { get; set; }
            public HostType AcceptedHosts { get { return HostType.Console; } }
            public string[] AvailableFields { get { return new[] { "Account", "List" }; } }
            public System.Windows.Forms.UserControl WindowsUI { get { return null; } }
            public void InitPlugin(IHost host) { }
            public bool InitImport(bool ValidationOnly) { return true; }
            public void ImportComplete() { }
        }
        #endregion
    }
}

/*
 * Loads entity metadata into the shared Reflector from a Metadata.xml file found relative to the
 * test assembly, then tests two things. The first is that saving and reloading keeps account's
 * mappable, matchable and relation lists in the same order. The second is that
 * DynamicEntityHelper.GenerateEntity either turns a text value into a typed property or, when it
 * cannot, follows the rule's PropertyError setting. Because Reflector.Instance is shared, each
 * test's constructor reloads it before running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GaldeNix.ImportManager.Core;
using GaldeNix.ImportManager.Core.Helpers;
using GaldeNix.ImportManager.Interfaces;
using GaldeNix.Tools.CrmProxy;
using Xunit;

namespace GaldeNix.ImportManager.Tests
{
    /// <summary>
    /// Reads the stand-in server's metadata file into the Reflector, and hands the Reflector back
    /// to its server when done.
    /// </summary>
    public class MetadataTests : IDisposable
    {
        public MetadataTests()
        {
            // The path is built from the assembly's own folder, not the working directory; the
            // four ".." steps climb from the build output to the folder holding the server's
            // Metadata.xml.
            string dir = Path.GetDirectoryName(typeof(MetadataTests).Assembly.Location);
            // The service URL must be set, though nothing is asked of the server here.
            Reflector.Url = Reflector.Url ?? "http://localhost/";
            Reflector.Instance.RetriveDataFromFile(Path.Combine(dir, "..", "..", "..", "..", "stubs", "CrmServer", "Metadata.xml"));
        }

        public void Dispose()
        {
            Reflector.Url = Reflector.Url;
        }

        /// <summary>
        /// Keeps the attributes' order, so the Assert.Equal calls below check order as well as
        /// membership.
        /// </summary>
        static string[] Names(AttributeMetadata[] attributes)
        {
            return attributes.Select(a => a.Name).ToArray();
        }

        [Fact]
        public void Reflector_FileRoundTripKeepsTheMappableAndMatchableLists()
        {
            // Description, statecode and statuscode appear only as mappable, while accountid,
            // parentaccountid and primarycontactid appear only as matchable.
            string[] mappable = { "name", "accountnumber", "address1_latitude", "revenue", "description", "new_discount",
                "donotemail", "industrycode", "lastusedincampaign", "numberofemployees", "statecode", "statuscode" };
            string[] matchable = { "name", "accountnumber", "address1_latitude", "revenue", "new_discount", "donotemail",
                "industrycode", "lastusedincampaign", "numberofemployees", "accountid", "parentaccountid", "primarycontactid" };
            Assert.Equal(mappable, Names(Reflector.Instance["account"].MappableAttributes));

            // GetTempFileName creates an empty file, and SaveDataToFile then writes the metadata
            // into it.
            string copy = Path.GetTempFileName();
            Reflector.Instance.SaveDataToFile(copy);
            // The same reassignment Dispose makes, done before the saved copy is read back in.
            Reflector.Url = Reflector.Url;
            Reflector.Instance.RetriveDataFromFile(copy);

            // Looked up by position this time, so the assertions below expect account to be at
            // index 1 of the reloaded data.
            EntityMetadata account = Reflector.Instance[1];
            Assert.Equal(mappable, Names(account.MappableAttributes));
            Assert.Equal(matchable, Names(account.MatchableAttributes));
            Assert.Equal(new[] { "parentaccountid", "primarycontactid" }, Names(account.MappableRelations));
        }

        /// <summary>
        /// RowIgnored means GenerateEntity returned null and one row was counted as ignored. Absent
        /// means an entity came back without the attribute. NullValue means a boolean came back
        /// holding null.
        /// </summary>
        public enum Outcome { Sent, Absent, NullValue, RowIgnored }

        /// <summary>
        /// Worked cases: accountnumber accepts 20 characters but ignores the row at 21. Description
        /// at 2001 characters is dropped. For an unusable value, UseEmptyValue sends a null only
        /// for the boolean donotemail; numberofemployees, lastusedincampaign and contact fullname
        /// leave the property out instead.
        /// </summary>
        [Theory]
        [InlineData("account", "donotemail", "YES", LookupErrorAction.IgnoreRecord, Outcome.Sent)]
        [InlineData("account", "donotemail", "maybe", LookupErrorAction.IgnoreRecord, Outcome.RowIgnored)]
        [InlineData("account", "donotemail", "maybe", LookupErrorAction.IgnoreProperty, Outcome.Absent)]
        [InlineData("account", "donotemail", "maybe", LookupErrorAction.UseEmptyValue, Outcome.NullValue)]
        [InlineData("account", "numberofemployees", "1000000000", LookupErrorAction.IgnoreRecord, Outcome.Sent)]
        [InlineData("account", "numberofemployees", "-1", LookupErrorAction.IgnoreRecord, Outcome.RowIgnored)]
        [InlineData("account", "numberofemployees", "-1", LookupErrorAction.IgnoreProperty, Outcome.Absent)]
        [InlineData("account", "numberofemployees", "many", LookupErrorAction.UseEmptyValue, Outcome.Absent)]
        [InlineData("account", "address1_latitude", "91", LookupErrorAction.IgnoreRecord, Outcome.RowIgnored)]
        [InlineData("account", "new_discount", "101", LookupErrorAction.IgnoreProperty, Outcome.Absent)]
        [InlineData("account", "revenue", "-5", LookupErrorAction.IgnoreRecord, Outcome.RowIgnored)]
        [InlineData("account", "revenue", "5", LookupErrorAction.IgnoreRecord, Outcome.Sent)]
        [InlineData("account", "lastusedincampaign", "2020-01-31 14:05", LookupErrorAction.IgnoreRecord, Outcome.Sent)]
        [InlineData("account", "lastusedincampaign", "someday", LookupErrorAction.IgnoreProperty, Outcome.Absent)]
        [InlineData("account", "lastusedincampaign", "someday", LookupErrorAction.UseEmptyValue, Outcome.Absent)]
        [InlineData("account", "accountnumber", "x20", LookupErrorAction.IgnoreRecord, Outcome.Sent)]
        [InlineData("account", "accountnumber", "x21", LookupErrorAction.IgnoreRecord, Outcome.RowIgnored)]
        [InlineData("account", "description", "x2001", LookupErrorAction.IgnoreProperty, Outcome.Absent)]
        [InlineData("contact", "fullname", "Ann", LookupErrorAction.IgnoreProperty, Outcome.Absent)]
        [InlineData("contact", "fullname", "Ann", LookupErrorAction.UseEmptyValue, Outcome.Absent)]
        public void GenerateEntity_ConvertsOrFollowsThePropertyErrorSetting(string entity, string attribute, string value, LookupErrorAction action, Outcome outcome)
        {
            // "x21" stands for a text of 21 characters.
            if (value.StartsWith("x"))
                value = new string('x', int.Parse(value.Substring(1)));
            ImportRule rule = new ImportRule();
            rule.ImportObjectTypeName = entity;
            rule.Conflicts.PropertyError = action;
            rule.FieldMappings.Add(new FieldMapping("Col", rule.ImportObject.GetAttribute(attribute)));
            ImportRow row = new ImportRow();
            row.Columns.Add(new KeyValueProperty("Col", value));
            ImportSummery summery = new ImportSummery();
            // A static field on the helper; each case puts a new ImportEngine there before calling
            // GenerateEntity.
            DynamicEntityHelper.IE = new ImportEngine();

            DynamicEntity result = DynamicEntityHelper.GenerateEntity(rule, row, null, summery, new DynamicState());

            // A null result and a count of one ignored row must occur together, and neither may
            // occur in any other outcome.
            Assert.Equal(outcome == Outcome.RowIgnored, result == null);
            Assert.Equal(outcome == Outcome.RowIgnored ? 1 : 0, summery.Ignored);
            if (result == null)
                return;
            // SingleOrDefault also fails the case if the attribute was sent twice.
            Property sent = result.Properties.SingleOrDefault(p => p.Name == attribute);
            Assert.Equal(outcome == Outcome.Absent, sent == null);
            // Only booleans and dates are checked for their value; "2020-01-31 14:05" must come
            // back as "2020-01-31T14:05:00".
            if (sent is CrmBooleanProperty)
                Assert.Equal(outcome == Outcome.NullValue, ((CrmBooleanProperty)sent).Value.IsNull);
            if (sent is CrmDateTimeProperty)
                Assert.Equal("2020-01-31T14:05:00", ((CrmDateTimeProperty)sent).Value.Value);
        }
    }
}

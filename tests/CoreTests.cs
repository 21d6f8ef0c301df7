/*
 * Unit tests for Core that need no server: the WHERE clauses SQLHelper.BuildMatchSQL builds for
 * each attribute type and compare type, its empty-value, no-criteria and advanced-statement cases,
 * the change events of ConflictRule, the addition of ImportSummery, and the key lookup of
 * ImportRow. The assembly attribute runs test collections one at a time, which the server tests
 * need because they set static state such as Crm.Url, LookupHelper's cache and
 * DynamicEntityHelper.IE.
 */
using System;
using System.Collections.Generic;
using GaldeNix.ImportManager.Core;
using GaldeNix.ImportManager.Core.Helpers;
using GaldeNix.ImportManager.Interfaces;
using GaldeNix.Tools.CrmProxy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GaldeNix.ImportManager.Tests
{
    public class SqlHelperTests
    {
        /// <summary>
        /// Builds an account rule whose view name and key appear in every expected query, with one
        /// criterion tying column Col to the second attribute, field, whose type the theory varies.
        /// </summary>
        static ImportRule Rule(AttributeType type, MatchCompareType comparer)
        {
            EntityMetadata em = new EntityMetadata();
            em.Name = "account";
            em.PrimaryKey = "accountid";
            em.ReportViewName = "FilteredAccount";
            em.Attributes = new AttributeMetadata[] {
                new AttributeMetadata { Name = "accountid", Type = AttributeType.PrimaryKey },
                new AttributeMetadata { Name = "field", Type = type } };
            ImportRule rule = new ImportRule();
            rule.ImportObject = em;
            rule.MatchCriterias.Add(new MatchCriteria(em.Attributes[1], "Col", comparer));
            return rule;
        }

        static ImportRow Row(string value)
        {
            ImportRow row = new ImportRow();
            row.Columns.Add(new KeyValueProperty("Col", value));
            return row;
        }

        /// <summary>
        /// Every case feeds O'Neil, so each expected filter doubles the apostrophe; Picklist,
        /// Status and State also filter on fieldDsc = 0, and the strings keep their exact spacing.
        /// </summary>
        [Theory]
        [InlineData(AttributeType.Lookup, MatchCompareType.Contains, "fieldName = N'O''Neil' ")]
        [InlineData(AttributeType.State, MatchCompareType.Contains, "fieldName LIKE N'%O''Neil%' AND fieldDsc = 0 ")]
        [InlineData(AttributeType.Status, MatchCompareType.Equals, "fieldName = N'O''Neil'  AND fieldDsc = 0 ")]
        [InlineData(AttributeType.Picklist, MatchCompareType.Equals, "fieldName = N'O''Neil'  AND fieldDsc = 0 ")]
        [InlineData(AttributeType.DateTime, MatchCompareType.Equals, "field = CAST(N'O''Neil' AS datetime) ")]
        [InlineData(AttributeType.Owner, MatchCompareType.Contains, "fieldName LIKE N'%O''Neil%' ")]
        [InlineData(AttributeType.String, MatchCompareType.Equals, "field = N'O''Neil' ")]
        [InlineData(AttributeType.String, MatchCompareType.Contains, "field LIKE N'%O''Neil%' ")]
        [InlineData(AttributeType.UniqueIdentifier, MatchCompareType.Equals, "field = 'O''Neil' ")]
        [InlineData(AttributeType.Integer, MatchCompareType.Contains, "CAST(field as nvarchar) LIKE N'%O''Neil%' ")]
        public void BuildMatchSQL_FiltersByAttributeType(AttributeType type, MatchCompareType comparer, string filter)
        {
            // The prefix is the same in every case; only the filter after WHERE changes.
            Assert.Equal("SELECT TOP 2 accountid FROM FilteredAccount WHERE " + filter,
                SQLHelper.BuildMatchSQL(Row("O'Neil"), Rule(type, comparer)));
        }

        [Fact]
        public void BuildMatchSQL_EmptyValueNoCriteriaAndAdvancedStatement()
        {
            ImportRule rule = Rule(AttributeType.String, MatchCompareType.Equals);
            // An empty cell gives IS NULL in place of a comparison.
            Assert.EndsWith("WHERE field IS NULL ", SQLHelper.BuildMatchSQL(Row(""), rule));

            rule.MatchCriterias.Clear();
            // With no criteria left there is nothing to match on, so the result is null.
            Assert.Null(SQLHelper.BuildMatchSQL(Row("x"), rule));

            // An advanced statement has {Col} replaced by the row's value with its apostrophe
            // doubled, and comes back without the TOP 2 prefix or a trailing space.
            rule.AdvMatchStatement = "SELECT accountid FROM FilteredAccount WHERE name = N'{Col}'";
            Assert.Equal("SELECT accountid FROM FilteredAccount WHERE name = N'O''Neil'",
                SQLHelper.BuildMatchSQL(Row("O'Neil"), rule));
        }
    }

    public class ImportModelTests
    {
        [Fact]
        public void ConflictRule_AnnouncesEveryChange()
        {
            ConflictRule rule = new ConflictRule();
            List<string> changed = new List<string>();
            // One handler on every public event records the event's name; the six property changes
            // below must raise six events in all, since each chained assignment sets two
            // properties.
            foreach (System.Reflection.EventInfo e in typeof(ConflictRule).GetEvents())
                e.AddEventHandler(rule, (EventHandler)delegate { changed.Add(e.Name); });
            rule.WhenOneMatchFound = rule.WhenNoMatchesFound = MatchAction.Ignore;
            rule.WhenTwoOrMoreMatchesFound = MatchAction.Create;
            rule.LookupError = rule.PicklistError = LookupErrorAction.IgnoreRecord;
            rule.PropertyError = LookupErrorAction.IgnoreProperty;
            Assert.Equal(6, changed.Count);
        }

        [Fact]
        public void ImportSummery_AddsEveryCounter()
        {
            ImportSummery a = new ImportSummery() { Created = 1, Updated = 2, Ignored = 3, Failed = 4 };
            ImportSummery b = new ImportSummery() { Created = 10, Deleted = 5, Failed = 1 };
            ImportSummery sum = a + b;
            // Counters add pairwise, e.g. Created 1 + 10 = 11, and Total 26 is the sum of the
            // other five: 11 + 2 + 5 + 3 + 5.
            Assert.Equal(new[] { 11, 2, 5, 3, 5, 26 },
                new[] { sum.Created, sum.Updated, sum.Deleted, sum.Ignored, sum.Failed, sum.Total });
        }

        [Fact]
        public void ImportRow_FindByKeyIgnoresCaseAndTakesTheFirst()
        {
            ImportRow row = new ImportRow();
            row.Columns.Add(new KeyValueProperty("Name", "first"));
            row.Columns.Add(new KeyValueProperty("NAME", "second"));
            // name matches both Name and NAME, and the first column added wins.
            Assert.Equal("first", row.FindByKey("name"));
            Assert.Null(row.FindByKey("missing"));
        }
    }
}

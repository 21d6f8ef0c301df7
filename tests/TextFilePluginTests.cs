/*
 * Tests the text-file plug-in alone and then through the import engine into the CRM server.
 * TestPluginHost stands in for the host and keeps the plug-in's log lines. TextFileTestBase gives
 * each test a temp folder of its own and builds plug-ins already configured and initialised
 * against that host. The plug-in tests call AvailableFields, InitImport, FillRow until it returns
 * false, then ImportComplete. The import tests create a parent account in their constructor, run
 * one rule with a 10-row cap through the engine, and read back the server's accounts carrying the
 * test's tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GaldeNix.ImportManager.Core;
using GaldeNix.ImportManager.Interfaces;
using GaldeNix.ImportManager.Plugins.TextFile;
using GaldeNix.Tools.CrmProxy;
using Xunit;

namespace GaldeNix.ImportManager.Tests
{
    /// <summary>
    /// A minimal host for the plug-in: keeps its log entries.
    /// </summary>
    public class TestPluginHost : IHost
    {
        /// <summary>
        /// Only the WriteLogEntry overloads add to this list; every other host call does nothing.
        /// </summary>
        public List<string> Log = new List<string>();
        public HostType HostType { get { return HostType.Console; } }
        public string Version { get { return "1.0"; } }
        /// <summary>
        /// Hands the plug-in the shared CRM proxy, the same one the tests fetch through.
        /// </summary>
        public Crm CrmProxy { get { return Crm.Instance; } }
        public void ShowWindowsUI(UserControl WindowsUI) { }
        public void ShowConsoleMessage(string Message) { }
        public void ShowConsoleMessage(string FormatedMessage, params object[] obj) { }
        public void AbortImport(string Message) { }
        public void WriteLogEntry(string Message) { Log.Add(Message); }
        public void WriteLogEntry(string Message, MessageType MessageType) { Log.Add(Message); }
        public void WriteLogEntry(string Message, MessageType MessageType, int RowNumber) { Log.Add(Message); }
    }

    /// <summary>
    /// Writes each test's data files into a temp folder of its own.
    /// </summary>
    public abstract class TextFileTestBase : IDisposable
    {
        /// <summary>
        /// Each test gets a new instance, hence a new folder.
        /// </summary>
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "TextFilePluginTests" + Guid.NewGuid().ToString("N"));
        protected readonly TestPluginHost Host = new TestPluginHost();

        protected TextFileTestBase()
        {
            Directory.CreateDirectory(Dir);
        }

        public void Dispose()
        {
            // Deletes without checking, since the constructor always creates the folder.
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// A plug-in set to read the text written to a new file in the temp folder (null: no file).
        /// </summary>
        protected TextFilePlugin Plugin(string text, string delimiter = ";", bool header = true)
        {
            // A random file name keeps several plug-ins in one test apart. With null text nothing
            // is written, so the plug-in points at a file that does not exist.
            string file = Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".txt");
            if (text != null)
                File.WriteAllText(file, text);
            TextFilePlugin plugin = new TextFilePlugin();
            // FirstRowHeaders is written as bool.ToString, which gives "True" or "False".
            plugin.ConfigSettings = new Dictionary<string, string> {
                { "FileName", file }, { "Delimiter", delimiter }, { "FirstRowHeaders", header.ToString() } };
            // InitPlugin is called before returning, so the plug-in is tied to this test's host.
            plugin.InitPlugin(Host);
            return plugin;
        }
    }

    public class TextFilePluginTests : TextFileTestBase
    {
        /// <summary>
        /// Fills each requested column with "stale" first, so a returned "stale" shows the plug-in
        /// left that column alone. FillRow must return true, and the values come back in key order.
        /// </summary>
        static string[] Fill(TextFilePlugin plugin, out bool ignored, params string[] keys)
        {
            ImportRow row = new ImportRow();
            foreach (string key in keys)
                row.Columns.Add(new KeyValueProperty(key, "stale"));
            Assert.True(plugin.FillRow(row));
            ignored = row.IgnoreRecord;
            return row.Columns.Select(c => c.Value).ToArray();
        }

        [Fact]
        public void ReadsColumnsNamedByHeaderRow()
        {
            // The header has a space after the semicolon, and the data holds a full row, a blank
            // line, a one-field row and a trailing line break.
            TextFilePlugin plugin = Plugin("Name; Code\r\nAcme;A1\r\n\r\nShort\r\n");
            bool ignored;

            // The header's " Code" is reported trimmed as "Code".
            Assert.Equal(new[] { "Name", "Code" }, plugin.AvailableFields);
            Assert.True(plugin.InitImport(false));
            // The lowercase "code" still finds Code, so names match without regard to case; the
            // unknown "Other" keeps its "stale".
            Assert.Equal(new[] { "A1", "Acme", "stale" }, Fill(plugin, out ignored, "code", "Name", "Other"));
            Assert.False(ignored);
            // The blank line comes back as a row marked to be ignored.
            Fill(plugin, out ignored, "Name");
            Assert.True(ignored);
            // "Short" has no second field, so Code is set to null rather than left stale.
            Assert.Equal(new[] { "Short", null }, Fill(plugin, out ignored, "Name", "Code"));
            Assert.False(plugin.FillRow(new ImportRow()));
            plugin.ImportComplete();
        }

        [Fact]
        public void NamesColumnsByPositionWithoutHeaderRow()
        {
            // The delimiter is given by the word "Tab", and with no header row the three fields
            // are named Column1 to Column3 by position.
            TextFilePlugin plugin = Plugin("a\tb\tc\n", "Tab", false);
            bool ignored;

            Assert.Equal(new[] { "Column1", "Column2", "Column3" }, plugin.AvailableFields);
            Assert.True(plugin.InitImport(false));
            Assert.Equal(new[] { "c", "a" }, Fill(plugin, out ignored, "Column3", "Column1"));
            Assert.False(plugin.FillRow(new ImportRow()));
            plugin.ImportComplete();
        }

        [Fact]
        public void MissingFileFailsInitImportWithLogEntry()
        {
            // With no file, the field list is empty, InitImport fails and exactly one log line is
            // written.
            TextFilePlugin plugin = Plugin(null);

            Assert.Empty(plugin.AvailableFields);
            Assert.False(plugin.InitImport(false));
            Assert.Single(Host.Log);
        }
    }

    /// <summary>
    /// Imports accounts from text files through the engine into the stand-in server, under the
    /// trial cap of 10 rows a rule, and reads back what the server stores.
    /// </summary>
    [Collection("CrmServer")]
    public class TextFileImportTests : TextFileTestBase
    {
        // Every test's records carry their own account number.
        readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 12);
        /// <summary>
        /// Created in the constructor with the name "Parent &lt;tag&gt;", so the Parent relation
        /// can find it by name.
        /// </summary>
        readonly Guid ParentId;

        public TextFileImportTests(CrmServerFixture server)
        {
            server.Connect();
            CreateRequest create = new CreateRequest();
            create.Target = new TargetCreateDynamic { Entity = new DynamicEntity { Name = "account",
                Properties = new Property[] { new StringProperty { Name = "name", Value = "Parent " + Tag } } } };
            // The server's new id is kept to check the stored parentaccountid against.
            ParentId = ((CreateResponse)Crm.Instance.Execute(create)).id;
        }

        /// <summary>
        /// Rows of Name;Number;Industry;Parent, all numbered with the tag.
        /// </summary>
        string Rows(params string[] rows)
        {
            // An empty row stays an empty line. Any other name gets the tag, "Consulting" and the
            // parent's name, so Rows("A") gives `A;<tag>;Consulting;Parent <tag>` under the
            // header.
            return "Name;Number;Industry;Parent\r\n" + string.Join("\r\n", rows.Select(r => r.Length == 0 ? r : r + ";" + Tag + ";Consulting;Parent " + Tag));
        }

        /// <summary>
        /// Builds one account rule, lets setup change it, and runs it with at most 10 rows. The
        /// watch hook sees the engine before the run, and the rule's summary is returned
        /// afterwards.
        /// </summary>
        ImportSummery Run(string text, Action<ImportRule> setup = null, bool validation = false, Action<ImportEngine> watch = null)
        {
            EntityMetadata em = Reflector.Instance["account"];
            ImportRule rule = new ImportRule();
            rule.ImportObjectType = em.ObjectTypeCode;
            rule.ImportObjectTypeName = "account";
            // The configured plug-in instance is set on the rule directly, rather than a plug-in
            // id.
            rule.Plugin = Plugin(text);
            foreach (string[] m in new[] { new[] { "Name", "name" }, new[] { "Number", "accountnumber" }, new[] { "Industry", "industrycode" } })
                rule.FieldMappings.Add(new FieldMapping(m[0], em.GetAttribute(m[1])) { CRMFieldName = m[1] });
            // The Parent column's text is looked up as an account name, and the match goes into
            // parentaccountid.
            rule.Relations.Add(new Relation(em.GetAttribute("parentaccountid"), "Parent", "account", "name") { CRMFieldName = "parentaccountid" });
            if (setup != null)
                setup(rule);

            ImportRuleSet rs = new ImportRuleSet();
            rs.Rules.Add(rule);
            ImportEngine ie = new ImportEngine();
            ie.MaxRowsPrRule = 10;
            ie.OnlyValidation = validation;
            if (watch != null)
                watch(ie);
            // The synchronous run has finished when this returns, so the summary and the server
            // are final.
            ie.ExecuteImportSynchronized(rs);
            return rule.Summery;
        }

        /// <summary>
        /// The tagged accounts as the server returns them, by name.
        /// </summary>
        Dictionary<string, XmlElement> Stored()
        {
            XmlDocument result = new XmlDocument();
            result.LoadXml(Crm.Instance.Fetch("<fetch mapping='logical'><entity name='account'><attribute name='accountid'/><attribute name='name'/>" +
                "<attribute name='industrycode'/><attribute name='parentaccountid'/><attribute name='statecode'/><attribute name='statuscode'/><filter type='and'><condition attribute='accountnumber' operator='eq' value='" + Tag + "'/></filter></entity></fetch>"));
            // ToDictionary keys by name and throws if two tagged accounts share one.
            return result.DocumentElement.ChildNodes.OfType<XmlElement>().ToDictionary(r => r["name"].InnerText);
        }

        [Fact]
        public void CreatesRecordsThenUpdatesThemByObjectId()
        {
            // Three named rows and one blank row give 3 created and 1 ignored.
            ImportSummery s = Run(Rows("A", "", "B", "C"));
            Assert.Equal(new[] { 3, 1, 0 }, new[] { s.Created, s.Ignored, s.Failed });
            Dictionary<string, XmlElement> stored = Stored();
            Assert.Equal(new[] { "A", "B", "C" }, stored.Keys.OrderBy(k => k));
            // "Consulting" is stored as the picklist value 3.
            Assert.All(stored.Values, r => Assert.Equal("3", r["industrycode"].InnerText));
            Assert.All(stored.Values, r => Assert.Equal(ParentId, new Guid(r["parentaccountid"].InnerText)));

            string update = "Id;Name;Number;Industry;Parent\r\n" + string.Join("\r\n",
                stored.Values.Select(r => r["accountid"].InnerText + ";" + r["name"].InnerText + "2;" + Tag + ";Agriculture;Parent " + Tag));
            // Matching the Id column against accountid turns each row into an update of the record
            // it names, so nothing new is created.
            s = Run(update, rule => rule.MatchCriterias.Add(new MatchCriteria(rule.ImportObject.GetAttribute("accountid"), "Id", MatchCompareType.Equals)));
            Assert.Equal(new[] { 0, 3, 0 }, new[] { s.Created, s.Updated, s.Failed });
            stored = Stored();
            Assert.Equal(new[] { "A2", "B2", "C2" }, stored.Keys.OrderBy(k => k));
            Assert.All(stored.Values, r => Assert.Equal("2", r["industrycode"].InnerText));
        }

        [Fact]
        public void CreatedRecordsGetTheStateAndStatusTheRowMaps()
        {
            // The one State column feeds both statecode and statuscode; the relation and Industry
            // mapping are removed.
            ImportSummery s = Run("Name;Number;State\r\nA;" + Tag + ";Inactive", rule =>
            {
                rule.Relations.Clear();
                rule.FieldMappings.RemoveAll(m => m.TxtField == "Industry");
                rule.FieldMappings.Add(new FieldMapping("State", rule.ImportObject.GetAttribute("statecode")) { CRMFieldName = "statecode" });
                rule.FieldMappings.Add(new FieldMapping("State", rule.ImportObject.GetAttribute("statuscode")) { CRMFieldName = "statuscode" });
            });

            Assert.Equal(1, s.Created);
            XmlElement stored = Stored()["A"];
            Assert.Equal(new[] { "Inactive", "2" }, new[] { stored["statecode"].InnerText, stored["statuscode"].InnerText });
        }

        [Theory]
        [InlineData(LookupErrorAction.UseEmptyValue, 1)]
        [InlineData(LookupErrorAction.IgnoreProperty, 1)]
        [InlineData(LookupErrorAction.IgnoreRecord, 0)]
        public void LookupNotFoundFollowsLookupErrorSetting(LookupErrorAction action, int created)
        {
            // The parent name "Nobody" matches no account, so the lookup fails.
            ImportSummery s = Run(Rows("A").Replace("Parent " + Tag, "Nobody"), rule => rule.Conflicts.LookupError = action);

            // Each case handles exactly one row, so created and ignored add up to 1.
            Assert.Equal(new[] { created, 1 - created }, new[] { s.Created, s.Ignored });
            // Whether the row is created or not, no parent is ever stored.
            Assert.All(Stored().Values, r => Assert.Null(r["parentaccountid"]));
            Assert.Equal(created, Stored().Count);
        }

        [Fact]
        public void StopsAtMaxRowsPrRule()
        {
            // Twelve rows are offered and the cap of 10 stops the rest.
            Assert.Equal(10, Run(Rows(Enumerable.Range(1, 12).Select(i => "R" + i).ToArray())).Created);
            Assert.Equal(10, Stored().Count);
        }

        [Fact]
        public void AbortStopsTheRunAfterTheRowBeingImported()
        {
            // The handler asks to abort on the first create message. The row already being
            // imported still counts, and no later row is created.
            ImportSummery s = Run(Rows("A", "B", "C"), null, false, ie => ie.MessageCreated += (sender, e) =>
            {
                if (e.Message == "Object successfully created")
                    ie.AbortImport();
            });

            Assert.Equal(1, s.Created);
            Assert.Single(Stored());
        }

        [Fact]
        public void OnlyValidationCreatesNothing()
        {
            // Validation-only runs the rows without storing anything; no row may fail or be
            // ignored.
            ImportSummery s = Run(Rows("A", "B"), null, true);

            Assert.Equal(0, s.Failed + s.Ignored);
            Assert.Empty(Stored());
        }
    }
}

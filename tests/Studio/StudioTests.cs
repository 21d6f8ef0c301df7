// The Studio's start: the unattended run of the exe, rule-set files, the command line
// and the licence check at start-up.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using GaldeNix.ImportManager.Core;
using GaldeNix.ImportManager.Plugins.TextFile;
using GaldeNix.ImportManager.Studio;
using GaldeNix.ImportManager.Studio.BusinessLogic;
using GaldeNix.License.Core;
using GaldeNix.Tools.CrmProxy;
using Xunit;

namespace GaldeNix.ImportManager.Tests.Studio
{
    [Collection("CrmServer")]
    public class StudioTests : IDisposable
    {
        readonly CrmServerFixture _Server;
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "StudioTests" + Guid.NewGuid().ToString("N"));
        readonly string _Tag = Guid.NewGuid().ToString("N").Substring(0, 12);

        public StudioTests(CrmServerFixture server)
        {
            _Server = server;
            _Server.Connect();
        }

        public void Dispose()
        {
            if (Directory.Exists(_Dir))
                Directory.Delete(_Dir, true);
        }

        /// <summary>
        /// An account rule reading Name;Number rows from a text file through the text-file plug-in.
        /// </summary>
        ImportRuleSet RuleSet(string dataFile)
        {
            EntityMetadata em = Reflector.Instance["account"];
            ImportRule rule = new ImportRule();
            rule.ImportObjectType = em.ObjectTypeCode;
            rule.ImportObjectTypeName = "account";
            rule.PluginId = new TextFilePlugin().Id;
            rule.PluginSettings["FileName"] = dataFile;
            rule.PluginSettings["Delimiter"] = ";";
            foreach (string[] m in new[] { new[] { "Name", "name" }, new[] { "Number", "accountnumber" } })
                rule.FieldMappings.Add(new FieldMapping(m[0], em.GetAttribute(m[1])) { CRMFieldName = m[1] });
            ImportRuleSet ruleSet = new ImportRuleSet { Name = "Nightly" };
            ruleSet.Rules.Add(rule);
            return ruleSet;
        }

        /// <summary>
        /// Runs a copy of the built Studio exe with -ScheduledTask:nightly, its CRM URL set to
        /// CrmUrl, and returns the log's name and text. User-scoped settings live in
        /// the user's user.config, so that is where the URL goes, under a HOME of the run's own.
        /// </summary>
        string[] RunScheduledTask(string CrmUrl, int Rows, string LicenseFile = null)
        {
            // Folder the test assembly runs from, used to find the built Studio output next to it.
            string test = Path.GetDirectoryName(typeof(StudioTests).Assembly.Location);
            // Climbs four folders from the test output and reuses its last two folder names under
            // the Studio project's bin. For example, `.../tests/bin/Debug/net48` resolves to
            // `.../GaldeNix.ImportManager.Studio/bin/Debug/net48`.
            string bin = Path.GetFullPath(Path.Combine(test, "..", "..", "..", "..", "GaldeNix.ImportManager.Studio", "bin",
                Path.GetFileName(Path.GetDirectoryName(test)), Path.GetFileName(test)));
            // Copies the whole Studio output, subfolders included, so the run reads and writes
            // only inside `_Dir`. `File.Copy` does not overwrite, so a second call for the same
            // test instance would throw.
            foreach (string file in Directory.GetFiles(bin, "*", SearchOption.AllDirectories))
            {
                // Cutting `bin.Length + 1` characters drops the bin path and its separator,
                // leaving the file's path relative to bin.
                string copy = Path.Combine(_Dir, file.Substring(bin.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            string exe = Path.Combine(_Dir, "GaldeNix.ImportManager.Studio.exe");
            // With no licence argument, no licence file is put beside the copied exe.
            if (LicenseFile != null)
                File.Copy(LicenseFile, Path.Combine(_Dir, "ImportManagerStudio2006.license.xml"));

            string home = Path.Combine(_Dir, "home");
            // Lowercase hex SHA-1 of the copied exe's file URI. It names the settings folder, so
            // every test's fresh `_Dir` gives its own folder.
            string hash = string.Concat(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(new Uri(exe).AbsoluteUri)).Select(b => b.ToString("x2")));
            // The folder is built from the run's own HOME, the company folder, the exe name and
            // the hash, so it matches the copied exe rather than the built one.
            string settings = Path.Combine(home, ".local", "share", "GaldeNix ApS", "GaldeNix.ImportManager.Studio.exe_Url_" + hash);
            Directory.CreateDirectory(settings);
            // The user.config holds one setting, CrmUrl, which is written into the XML as given.
            File.WriteAllText(Path.Combine(settings, "user.config"), "<configuration><userSettings><GaldeNix.ImportManager.Studio.Properties.Settings>"
                + "<setting name=\"CrmUrl\" serializeAs=\"String\"><value>" + CrmUrl + "</value></setting>"
                + "</GaldeNix.ImportManager.Studio.Properties.Settings></userSettings></configuration>");

            // The task folder is named like the `-ScheduledTask:nightly` value, and the log is
            // later looked for here.
            string task = Path.Combine(_Dir, "ScheduledTasks", "nightly");
            Directory.CreateDirectory(task);
            string data = Path.Combine(task, "data.txt");
            // Writes a header and then Rows rows. For example, Rows=2 gives `Name;Number`,
            // `R1;<tag>` and `R2;<tag>`.
            File.WriteAllLines(data, new[] { "Name;Number" }.Concat(Enumerable.Range(1, Rows).Select(i => "R" + i + ";" + _Tag)).ToArray());
            // The rule set, pointing at data.txt by full path, is saved as Task.imc in the task
            // folder.
            PersistenceManager.SaveToDisk(RuleSet(data), Path.Combine(task, "Task.imc"));

            // Runs the exe under mono, with its path quoted in case it contains spaces.
            // UseShellExecute must be false for the EnvironmentVariables below to take effect.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" -ScheduledTask:nightly") { UseShellExecute = false };
            // The child process alone sees this HOME, so the user.config written above is the one
            // in play.
            start.EnvironmentVariables["HOME"] = home;
            // Asks Mono to map file paths without regard to case.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Removing the XDG variables leaves HOME to decide the data and config locations.
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            // Waits at most 120 seconds. If the process is still running the assertion fails, and
            // the process is left running.
            using (Process studio = Process.Start(start))
                Assert.True(studio.WaitForExit(120000));

            // Single throws unless exactly one .log file was written to the task folder.
            string log = Directory.GetFiles(task, "*.log").Single();
            return new[] { Path.GetFileName(log), File.ReadAllText(log) };
        }

        /// <summary>
        /// Counts the accounts on the server whose account number is this test's tag; each returned
        /// record is one child of the result's root.
        /// </summary>
        int Stored()
        {
            XmlDocument result = new XmlDocument();
            result.LoadXml(Crm.Instance.Fetch("<fetch mapping='logical'><entity name='account'><attribute name='accountid'/>"
                + "<filter type='and'><condition attribute='accountnumber' operator='eq' value='" + _Tag + "'/></filter></entity></fetch>"));
            return result.DocumentElement.ChildNodes.Count;
        }

        [Fact]
        public void ScheduledTask_ImportsAsTrialAndNamesTheLogByTheCounts()
        {
            // Twelve rows are offered, two more than the trial allows.
            string[] log = RunScheduledTask(_Server.Url, 12);

            // The leading digits are left free; the five counts after them must be 10, 0, 0, 0, 10
            // for 12 rows under the 10-row cap.
            Assert.Matches(@"^\d+\.10\.0\.0\.0\.10\.log$", log[0]);
            Assert.Contains("Trial version - only 10 rows", log[1]);
            Assert.Equal(10, Stored());
        }

        [Fact]
        public void ScheduledTask_WithTheServerStoppedLeavesAnEmptyLog()
        {
            // Binding to port 0 makes the OS hand out a free port; stopping the listener leaves
            // that port with nothing listening, so the Studio's CRM calls cannot connect.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string[] log = RunScheduledTask("http://127.0.0.1:" + port + "/", 2);

            // Every count in the name is 0, because nothing got past validation.
            Assert.Matches(@"^\d+\.0\.0\.0\.0\.0\.log$", log[0]);
            Assert.Contains("// One or more steps in the validation process failed", log[1]);
            Assert.Equal(0, Stored());
        }

        [Fact]
        public void ScheduledTask_LicenceFailingVerificationStopsTheRunWithItsMessage()
        {
            // The licence has only a name and company, and the in-process Verify must reject it;
            // its ErrorMessage is then the line the Studio's log must show after `// `.
            string license = Path.GetTempFileName();
            File.WriteAllText(license, "<ProductLicense><Name>ImportManager Studio 2006</Name><CompanyName>Test Organization</CompanyName></ProductLicense>");
            CrmLicense check = new CrmLicense(license);
            Assert.False(check.Verify());

            string[] log = RunScheduledTask(_Server.Url, 2, license);

            Assert.Matches(@"^\d+\.0\.0\.0\.0\.0\.log$", log[0]);
            Assert.Contains("// " + check.ErrorMessage, log[1]);
            Assert.Equal(0, Stored());
        }

        /// <summary>
        /// The plug-in manager scans Plugins beside the running program once, so the text-file
        /// plug-in is put there first.
        /// </summary>
        static void InstallPlugin()
        {
            // Application.StartupPath is the folder of the program running the tests, not `_Dir`.
            // Copying with overwrite lets several tests call this.
            string plugins = Path.Combine(Application.StartupPath, "Plugins");
            Directory.CreateDirectory(plugins);
            File.Copy(typeof(TextFilePlugin).Assembly.Location, Path.Combine(plugins, "GaldeNix.ImportManager.Plugins.TextFile.dll"), true);
        }

        [Fact]
        public void PersistenceManager_SavesAndLoadsEveryPartOfARule()
        {
            InstallPlugin();
            // `_Dir` is not created by the constructor, and these tests write into it directly.
            Directory.CreateDirectory(_Dir);
            ImportRuleSet saved = RuleSet("data.txt");
            ImportRule rule = saved.Rules[0];
            EntityMetadata em = rule.ImportObject;
            // Each property below is set away from what a new rule would hold, so a value lost in
            // the save and load round trip shows up in the comparisons.
            rule.FieldMappings[0].IgnoreNull = true;
            rule.MatchCriterias.Add(new MatchCriteria(em.GetAttribute("accountnumber"), "Number", MatchCompareType.Contains) { CRMFieldName = "accountnumber" });
            rule.AdvMatchStatement = "name = '{Name}'";
            rule.Relations.Add(new Relation(em.GetAttribute("parentaccountid"), "Parent", "account", "name") { CRMFieldName = "parentaccountid" });
            rule.DefaultOwner = false;
            rule.OwnerType = 2;
            rule.Owner = "Owner";
            rule.OwnerField = "fullname";
            rule.OwnerFilter = 1;
            rule.LogicalUser = "parentaccountid";
            rule.MaintainOwnerOnUpdate = true;
            rule.WorkerThreads = 2;
            rule.Conflicts.WhenOneMatchFound = MatchAction.Ignore;
            rule.Conflicts.WhenTwoOrMoreMatchesFound = MatchAction.Update;
            rule.Conflicts.WhenNoMatchesFound = MatchAction.Ignore;
            rule.Conflicts.LookupError = LookupErrorAction.IgnoreRecord;
            rule.Conflicts.PicklistError = LookupErrorAction.IgnoreProperty;
            rule.Conflicts.PropertyError = LookupErrorAction.UseEmptyValue;
            string file = Path.Combine(_Dir, "rules.imc");

            PersistenceManager.SaveToDisk(saved, file);
            List<string> missingFiles, missingDlls;
            // LoadFromDisk reports through the two lists what it could not resolve; here both must
            // come back empty.
            ImportRuleSet loaded = PersistenceManager.LoadFromDisk(file, out missingFiles, out missingDlls);

            Assert.Empty(missingFiles);
            Assert.Empty(missingDlls);
            Assert.Equal("Nightly", loaded.Name);
            ImportRule r = loaded.Rules.Single();
            Assert.Equal(new object[] { em.ObjectTypeCode, "account", "name = '{Name}'", false, 2, "Owner", "fullname", 1, "parentaccountid", true, 2 },
                new object[] { r.ImportObjectType, r.ImportObject.Name, r.AdvMatchStatement, r.DefaultOwner, r.OwnerType, r.Owner, r.OwnerField, r.OwnerFilter, r.LogicalUser, r.MaintainOwnerOnUpdate, r.WorkerThreads });
            Assert.Equal(new object[] { MatchAction.Ignore, MatchAction.Update, MatchAction.Ignore, LookupErrorAction.IgnoreRecord, LookupErrorAction.IgnoreProperty, LookupErrorAction.UseEmptyValue },
                new object[] { r.Conflicts.WhenOneMatchFound, r.Conflicts.WhenTwoOrMoreMatchesFound, r.Conflicts.WhenNoMatchesFound, r.Conflicts.LookupError, r.Conflicts.PicklistError, r.Conflicts.PropertyError });
            // Mappings compare as text column, CRM attribute and IgnoreNull, in order; only the
            // first mapping had IgnoreNull set.
            Assert.Equal(new[] { "Name>name>True", "Number>accountnumber>False" }, r.FieldMappings.Select(m => m.TxtField + ">" + m.CRM.Name + ">" + m.IgnoreNull));
            Assert.Equal("Number>accountnumber>Contains", string.Join("", r.MatchCriterias.Select(m => m.Txt + ">" + m.CRM.Name + ">" + m.Comparer)));
            Assert.Equal("Parent>parentaccountid>account.name", string.Join("", r.Relations.Select(m => m.Txt + ">" + m.CRM.Name + ">" + m.ForeignEntityName + "." + m.ForeignCRMField)));
            // Settings are sorted before comparing, so their order in the dictionary does not
            // matter.
            Assert.Equal(new[] { "Delimiter=;", "FileName=data.txt" }, r.PluginSettings.Select(s => s.Key + "=" + s.Value).OrderBy(s => s));
            Assert.Equal(typeof(TextFilePlugin).FullName, r.Plugin.GetType().FullName);
            // The loaded plug-in must hold the very same dictionary object as the rule, not a
            // copy.
            Assert.Same(r.PluginSettings, r.Plugin.ConfigSettings);
        }

        [Fact]
        public void PersistenceManager_ARuleWhosePluginIsMissingIsReported()
        {
            InstallPlugin();
            Directory.CreateDirectory(_Dir);
            ImportRuleSet saved = RuleSet("data.txt");
            // A fresh Guid matches no installed plug-in, so loading cannot resolve the rule's
            // plug-in.
            saved.Rules[0].PluginId = Guid.NewGuid();
            string file = Path.Combine(_Dir, "rules.imc");

            PersistenceManager.SaveToDisk(saved, file);
            List<string> missingFiles, missingDlls;
            ImportRuleSet loaded = PersistenceManager.LoadFromDisk(file, out missingFiles, out missingDlls);

            // The unresolved plug-in is reported by its id as a string, and the rule's Plugin
            // stays null.
            Assert.Equal(new[] { saved.Rules[0].PluginId.ToString() }, missingDlls);
            Assert.Single(missingFiles);
            Assert.Null(loaded.Rules[0].Plugin);
        }

        [Fact]
        public void CommandLineParser_SplitsSwitchesOnLeadingHyphens()
        {
            // Covers a quoted value, a switch without a value, and a value containing a hyphen
            // that must not start a new switch.
            CommandLineParser parser = new CommandLineParser("-ScheduledTask:\"nightly\" -Quiet -a:x-y");

            // Switch names match regardless of case.
            Assert.True(parser.HasSwitch("scheduledtask"));
            Assert.Equal("nightly", parser.SwitchValue("ScheduledTask"));
            Assert.Equal("", parser.SwitchValue("Quiet"));
            Assert.Equal("x-y", parser.SwitchValue("a"));
            // `y` from `x-y` is not a switch, because only a hyphen that begins a switch splits
            // the line.
            Assert.False(parser.HasSwitch("y"));
            // An absent switch gives null, while a switch present without a value gives an empty
            // string.
            Assert.Null(parser.SwitchValue("Missing"));
        }
    }
}

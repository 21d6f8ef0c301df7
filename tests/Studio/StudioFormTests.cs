// The Studio's windows driven as a user would: splash and settings, rule-set files, rule list,
// Validate data, metadata cache. A timer answers the dialogs. Needs Xvfb and the stand-in server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GaldeNix.ImportManager.Core;
using GaldeNix.ImportManager.Plugins.TextFile;
using GaldeNix.ImportManager.Studio;
using GaldeNix.ImportManager.Studio.BusinessLogic;
using GaldeNix.ImportManager.Studio.Properties;
using GaldeNix.Tools.CrmProxy;
using Xunit;

namespace GaldeNix.ImportManager.Tests.Studio
{
    /// <summary>
    /// Shares the collection with the pane tests, so both classes use one server fixture and never
    /// run at the same time.
    /// </summary>
    [Collection("CrmServer")]
    public class StudioFormTests : IDisposable
    {
        readonly CrmServerFixture _Server;
        /// <summary>
        /// A fresh folder for each test instance; rule files and saved rule sets go in it, and
        /// Dispose deletes it with everything inside.
        /// </summary>
        readonly string _Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "StudioForms" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Field initialisers run before the constructor body, so these are the values from before
        /// CrmUrl is changed; Dispose writes both back.
        /// </summary>
        readonly string[] _Settings = { Settings.Default.CrmUrl, Settings.Default.MetadataTimestamp };
        MainForm _Main;

        public StudioFormTests(CrmServerFixture server)
        {
            _Server = server;
            _Server.Connect();
            Settings.Default.CrmUrl = _Server.Url;
            // Puts the TextFile plug-in beside the program, where the Studio looks for plug-ins.
            string plugins = Path.Combine(Application.StartupPath, "Plugins");
            Directory.CreateDirectory(plugins);
            File.Copy(typeof(TextFilePlugin).Assembly.Location, Path.Combine(plugins, "GaldeNix.ImportManager.Plugins.TextFile.dll"), true);
        }

        /// <summary>
        /// Restores the settings and unhooks the main window, which listens to the run manager for good.
        /// </summary>
        public void Dispose()
        {
            if (_Main != null)
            {
                // Builds a delegate for MainForm's ImportEngineChanged bound to _Main; removal
                // matches on target and method, so this detaches the handler the form attached.
                ImportExecutionManager.Instance.ImportEngineChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), _Main, "ImportEngineChanged");
                _Main.Dispose();
            }
            Settings.Default.CrmUrl = _Settings[0];
            Settings.Default.MetadataTimestamp = _Settings[1];
            // Saves the restored values so later runs start from them rather than from the
            // fixture's URL.
            Settings.Default.Save();
            Directory.Delete(_Dir, true);
        }

        /// <summary>
        /// An account rule mapping Name;Number rows of a text file, the number being Tag.
        /// </summary>
        ImportRule Rule(string Tag, params string[] Names)
        {
            // Every row carries Tag in its Number column; for example Rule("x", "V1") writes
            // "Name;Number" followed by "V1;x". With no names, only the header is written.
            string file = Path.Combine(_Dir, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(file, new[] { "Name;Number" }.Concat(Names.Select(n => n + ";" + Tag)).ToArray());
            ImportRule rule = new ImportRule { ImportObjectTypeName = "account", PluginId = new TextFilePlugin().Id };
            rule.Plugin = new TextFilePlugin { ConfigSettings = rule.PluginSettings };
            rule.PluginSettings["FileName"] = file;
            rule.Plugin.InitPlugin(PluginHost.Instance);
            // Maps Name to name and Number to accountnumber, setting CRMFieldName on each mapping.
            foreach (string[] m in new[] { new[] { "Name", "name" }, new[] { "Number", "accountnumber" } })
                rule.FieldMappings.Add(new FieldMapping(m[0], rule.ImportObject.GetAttribute(m[1])) { CRMFieldName = m[1] });
            return rule;
        }

        static void Click(Control Form, string Strip, params string[] Items)
        {
            // Walks a menu path: the first name is looked up on the tool strip and each later name
            // in the drop-down of the item before it; the last item is clicked.
            ToolStripItem item = ((ToolStrip)Form.Controls.Find(Strip, true)[0]).Items[Items[0]];
            foreach (string name in Items.Skip(1))
                item = ((ToolStripDropDownItem)item).DropDownItems[name];
            item.PerformClick();
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it and returns that result from ShowDialog.
        /// </summary>
        static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;

        static Action<Form> FileName(string Name)
        {
            return f =>
            {
                // Types the path into the first combo box that has DropDown style, then presses
                // the form's AcceptButton; a form without one fails with a null reference.
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Name;
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        /// <summary>
        /// Runs Act while a timer hands each new modal dialog to Answer; after 30 s it closes them.
        /// </summary>
        static void Answering(Action<Form> Answer, Action Act)
        {
            // Stops a dialog that stays open over several ticks from being answered more than
            // once.
            HashSet<Form> seen = new HashSet<Form>();
            DateTime end = DateTime.Now.AddSeconds(30);
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // ToArray copies the list first, because closing a form inside the loop
                    // changes OpenForms. BeginInvoke lets the tick return before Answer runs.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                        if (DateTime.Now > end)
                            f.Close();
                        else if (seen.Add(f))
                            f.BeginInvoke((MethodInvoker)(() => Answer(f)));
                };
                timer.Start();
                // Act blocks in a modal dialog on this thread; the timer's ticks still arrive
                // through that dialog's message loop, and the timer is disposed once Act returns.
                Act();
            }
        }

        [Fact]
        public void Splash_AsksForTheBlankSettingsThenPassesTheFiveChecks()
        {
            // With the URL blank, the splash is expected to open SettingsForm; the answer fills in
            // the fixture's URL and presses OK.
            Settings.Default.CrmUrl = "";
            DialogResult result = DialogResult.None;
            Answering(f =>
            {
                if (f is SettingsForm)
                {
                    f.Controls.Find("CrmUrlTextBox", true)[0].Text = _Server.Url;
                    ((Button)f.Controls.Find("OkButton", true)[0]).PerformClick();
                }
            }, () => result = new Splash().ShowDialog());

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(_Server.Url, Settings.Default.CrmUrl);
        }

        [Fact]
        public void MainForm_NewSaveAsOpenAndSaveOnClose()
        {
            _Main = new MainForm();
            _Main.Show();
            Click(_Main, "menuStrip1", "fileToolStripMenuItem", "NewRuleSetMenuItem");
            ChildForm child = (ChildForm)_Main.ActiveMdiChild;
            child.RuleSet.Rules.Add(Rule("x"));
            // Marked dirty by hand after adding the rule, so Save As has unsaved changes to write.
            child.IsDirty = true;
            string file = Path.Combine(_Dir, "rules.imc");

            // After Save As is answered with the path, the child must hold that path and no longer
            // be dirty.
            Answering(FileName(file), () => Click(_Main, "menuStrip1", "fileToolStripMenuItem", "SaveAsMenuItem"));
            Assert.Equal(new object[] { file, false }, new object[] { child.FilePath, child.IsDirty });

            // Opening the same file must create a new child window rather than reuse the one that
            // saved it.
            Answering(FileName(file), () => Click(_Main, "menuStrip1", "fileToolStripMenuItem", "OpenMenuItem"));
            ChildForm opened = (ChildForm)_Main.ActiveMdiChild;
            Assert.NotSame(child, opened);
            Assert.Equal(new object[] { file, "New rule set", "account" },
                new object[] { opened.FilePath, opened.RuleSet.Name, opened.RuleSet.Rules.Single().ImportObjectTypeName });

            opened.RuleSet.Name = "Renamed";
            opened.IsDirty = true;
            // Closing a dirty child asks whether to save; answering Yes saves, and reloading from
            // disk confirms this through the new name.
            Answering(Yes, opened.Close);
            List<string> missingFiles, missingDlls;
            Assert.Equal("Renamed", PersistenceManager.LoadFromDisk(file, out missingFiles, out missingDlls).Name);
        }

        [Fact]
        public void RuleMenu_MovesTogglesAndDeletesRules()
        {
            // Worked order: a,b,c; moving up at 1 gives b,a,c; moving down at 1 gives b,c,a;
            // toggling at 0 makes b inactive; deleting at 1 removes c, leaving b,a.
            ImportRule a = Rule("a"), b = Rule("b"), c = Rule("c");
            ChildForm child = new ChildForm { RuleSet = new ImportRuleSet { Name = "Rules", Rules = { a, b, c } } };
            child.Show();
            TreeView tree = (TreeView)child.Controls.Find("RuleSetTreeView", true)[0];
            // Selects a rule node under the rule-set root and clicks an item on that node's own
            // context menu.
            Action<int, string> menu = (i, item) =>
            {
                tree.SelectedNode = tree.Nodes[0].Nodes[i];
                tree.SelectedNode.ContextMenuStrip.Items[item].PerformClick();
            };

            menu(1, "moveUpToolStripMenuItem");
            Assert.True(child.IsDirty);
            // Cleared between the two moves, so the next check shows the move down set the flag
            // again.
            child.IsDirty = false;
            menu(1, "moveDownToolStripMenuItem");
            Assert.True(child.IsDirty);
            menu(0, "EnabledMenuItem");
            Assert.Equal(new[] { b, c, a }, child.RuleSet.Rules);
            Assert.Equal(new[] { false, true, true }, child.RuleSet.Rules.Select(r => r.Active));

            Answering(Yes, () => menu(1, "deleteRuleToolStripMenuItem"));
            Assert.Equal(new[] { b, a }, child.RuleSet.Rules);
            child.IsDirty = false;
            child.Close();
        }

        [Fact]
        public void ValidateButton_ListsTheMessagesInTheMainWindowAndCreatesNothing()
        {
            // A 12-character tag placed in each row's account number, so the fetch below looks for
            // exactly these rows.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 12);
            _Main = new MainForm();
            _Main.Show();
            new ChildForm { RuleSet = new ImportRuleSet { Name = "Check", Rules = { Rule(tag, "V1", "V2") } }, MdiParent = _Main }.Show();

            Click(_Main.ActiveMdiChild, "toolStrip1", "ValidateButton");
            ListView list = (ListView)_Main.Controls.Find("MessageListView", true)[0];
            // Sub-item 3 of each message row holds the message text.
            Func<string[]> messages = () => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToArray();
            // Pumps messages until a message starting "Finishing import" appears, for at most 60
            // s.
            for (DateTime end = DateTime.Now.AddSeconds(60); !messages().Any(m => m.StartsWith("Finishing import")) && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();

            Assert.Contains("Validation in progress", messages());
            // One "Reading row from datasource" message per source row, here V1 and V2.
            Assert.Equal(2, messages().Count(m => m == "Reading row from datasource"));
            XmlDocument stored = new XmlDocument();
            // Queries the server for accounts whose number is the tag; no child nodes means
            // validation created nothing.
            stored.LoadXml(Crm.Instance.Fetch("<fetch mapping='logical'><entity name='account'><attribute name='accountid'/>"
                + "<filter type='and'><condition attribute='accountnumber' operator='eq' value='" + tag + "'/></filter></entity></fetch>"));
            Assert.Equal(0, stored.DocumentElement.ChildNodes.Count);
        }

        [Fact]
        public void ClosedChildForm_DoesNotEndTheNextValidation()
        {
            _Main = new MainForm();
            _Main.Show();
            // A child opened and then closed before the one that validates; the test expects it to
            // have no effect on the next validation.
            ChildForm closed = new ChildForm { RuleSet = new ImportRuleSet { Name = "Closed" }, MdiParent = _Main };
            closed.Show();
            closed.Close();
            ChildForm open = new ChildForm { RuleSet = new ImportRuleSet { Name = "Open", Rules = { Rule("closed", "V1") } }, MdiParent = _Main };
            open.Show();

            ToolStripItem validate = ((ToolStrip)open.Controls.Find("toolStrip1", true)[0]).Items["ValidateButton"];
            validate.PerformClick();
            // Disabled straight after the click while the validation runs; back on and no import
            // in progress means it finished.
            Assert.False(validate.Enabled);
            for (DateTime end = DateTime.Now.AddSeconds(60); !validate.Enabled && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();

            Assert.True(validate.Enabled);
            Assert.False(ImportExecutionManager.Instance.ImportInProgress);
        }

        [Fact]
        public void TestMetadata_DownloadsOnceThenUsesTheCache()
        {
            // Deleting the cache first makes the first call download; the second call finds the
            // cache at the same version and uses it.
            string cache = Path.Combine(Application.StartupPath, "Metadata.cache");
            File.Delete(cache);
            string[] message = new string[2];
            for (int i = 0; i < 2; i++)
                Assert.True(new ConnectivityTester().TestMetadata(out message[i]));

            Assert.Matches(@"^Metadata changed to version .+\. New version downloaded$", message[0]);
            Assert.True(File.Exists(cache));
            Assert.Equal("No changes, using cached version", message[1]);
        }
    }
}

// The Studio's panes, wizards and run window, driven as a user would: set a control,
// read the rule. Needs a display (Xvfb) and the stand-in CRM server for the metadata.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GaldeNix.ImportManager.Core;
using GaldeNix.ImportManager.Plugins.TextFile;
using GaldeNix.ImportManager.Studio;
using GaldeNix.ImportManager.Studio.BusinessLogic;
using GaldeNix.ImportManager.Studio.Properties;
using GaldeNix.ImportManager.Studio.SettingsPanels;
using GaldeNix.ImportManager.Studio.Wizards;
using GaldeNix.Tools.CrmProxy;
using TaskScheduler;
using Xunit;

namespace GaldeNix.ImportManager.Tests.Studio
{
    /// <summary>
    /// Joins the CrmServer collection, so its tests share the one server fixture and never run at
    /// the same time as the other classes in that collection.
    /// </summary>
    [Collection("CrmServer")]
    public class PaneTests : IDisposable
    {
        readonly CrmServerFixture _Server;
        /// <summary>
        /// A single host form per test instance; each pane is added to it and shown before its
        /// controls are set, and Dispose frees the form together with the panes on it.
        /// </summary>
        readonly Form _Form = new Form();

        public PaneTests(CrmServerFixture server)
        {
            _Server = server;
        }

        public void Dispose()
        {
            _Form.Dispose();
        }

        /// <summary>
        /// An account rule reading a text file whose header names the columns Name and Number.
        /// </summary>
        static ImportRule Rule(params string[] rows)
        {
            // The header line comes first and each given row follows; with no rows the file holds
            // only the header. The temp file is not removed afterwards.
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "Name;Number" }.Concat(rows).ToArray());
            ImportRule rule = new ImportRule { ImportObjectTypeName = "account" };
            // FileName is set after the plugin takes the rule's PluginSettings as its
            // ConfigSettings, and InitPlugin is called last.
            rule.Plugin = new TextFilePlugin { ConfigSettings = rule.PluginSettings };
            rule.PluginSettings["FileName"] = file;
            rule.Plugin.InitPlugin(PluginHost.Instance);
            return rule;
        }

        /// <summary>
        /// Panes shown earlier in the same test stay on the form, so several panes can sit on it at
        /// once.
        /// </summary>
        T Show<T>(T pane) where T : Control
        {
            _Form.Controls.Add(pane);
            _Form.Show();
            return pane;
        }

        static T Get<T>(Control parent, string name) where T : Control
        {
            // Searches every descendant by control name and takes the first match; if the name is
            // missing, the [0] index throws IndexOutOfRangeException.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Picks the item that is the text given, or the attribute or related entity of that name.
        /// </summary>
        static ComboBox Pick(Control parent, string box, string item)
        {
            // An item matches when it equals the text, is AttributeMetadata with that Name, or is
            // RelationshipMetadata with that ReferencedEntity; for example "contact" picks the
            // relationship pointing at contact. First throws if nothing matches, so a missing
            // option fails the test at once.
            ComboBox cb = Get<ComboBox>(parent, box);
            cb.SelectedItem = cb.Items.Cast<object>().First(o => item.Equals(o)
                || item == (o as AttributeMetadata)?.Name || item == (o as RelationshipMetadata)?.ReferencedEntity);
            return cb;
        }

        static void Click(Control parent, string button)
        {
            Get<Button>(parent, button).PerformClick();
        }

        [Fact]
        public void RuleSetAndRulePanes_SetNameAndConflictHandling()
        {
            ImportRuleSet set = new ImportRuleSet { Name = "Old" };
            // Typing into the box changes the rule set's Name at once, with no save or OK step in
            // between.
            Get<TextBox>(Show(new RuleSetPane { RuleSet = set }), "NameTextBox").Text = "New";
            Assert.Equal("New", set.Name);

            ImportRule rule = Rule();
            RulePane pane = Show(new RulePane { Rule = rule });
            // Choices are made by index, so the expected values depend on item order: index 1 must
            // give Ignore in both match boxes and index 2 IgnoreProperty.
            Get<ComboBox>(pane, "OneMatchComboBox").SelectedIndex = 1;
            Get<ComboBox>(pane, "NoMatchesComboBox").SelectedIndex = 1;
            Get<ComboBox>(pane, "PropertyErrorComboBox").SelectedIndex = 2;
            Assert.Equal(new object[] { MatchAction.Ignore, MatchAction.Ignore, LookupErrorAction.IgnoreProperty },
                new object[] { rule.Conflicts.WhenOneMatchFound, rule.Conflicts.WhenNoMatchesFound, rule.Conflicts.PropertyError });
        }

        [Fact]
        public void ListPanes_AddAndRemoveMappingsCriteriaAndRelations()
        {
            ImportRule rule = Rule();
            FieldMappingsPane mappings = Show(new FieldMappingsPane { Rule = rule });
            Pick(mappings, "SourceFieldComboBox", "Name");
            Pick(mappings, "AttributeComboBox", "name");
            Get<CheckBox>(mappings, "IgnoreNullCheckBox").Checked = true;
            Click(mappings, "AddButton");
            // Assert.Single also fails if Add created more than one mapping; CRMFieldName and
            // CRM.Name must both hold the picked attribute.
            FieldMapping fm = Assert.Single(rule.FieldMappings);
            Assert.Equal(new object[] { "Name", "name", "name", true }, new object[] { fm.TxtField, fm.CRMFieldName, fm.CRM.Name, fm.IgnoreNull });
            // Remove works on the selected list row, so the first row is selected before the
            // click.
            Get<ListView>(mappings, "MappingsListView").Items[0].Selected = true;
            Click(mappings, "RemoveButton");
            Assert.Empty(rule.FieldMappings);

            bool changed = false;
            // Hooked before the pane exists, so any change raised while the criterion is added is
            // caught.
            rule.MatchCriteriasChanged += delegate { changed = true; };
            MatchCriteriasPane criteria = Show(new MatchCriteriasPane { Rule = rule });
            Pick(criteria, "SourceFieldComboBox", "Number");
            Pick(criteria, "AttributeComboBox", "accountnumber");
            Get<ComboBox>(criteria, "ComparerComboBox").SelectedIndex = 1;
            Click(criteria, "AddButton");
            // This inserts the chosen source column into AdvMatchStatement as {Number}.
            Click(criteria, "InsertFieldButton");
            MatchCriteria mc = Assert.Single(rule.MatchCriterias);
            // Comparer index 1 must be Contains, and adding a criterion must have raised
            // MatchCriteriasChanged.
            Assert.Equal(new object[] { "Number", "accountnumber", MatchCompareType.Contains, true, "{Number}" },
                new object[] { mc.Txt, mc.CRMFieldName, mc.Comparer, changed, rule.AdvMatchStatement });

            RelationsPane relations = Show(new RelationsPane { Rule = rule });
            // A relation takes four picks: the lookup attribute on account, the entity it points
            // to, the field searched on that entity, and the source column that supplies the
            // value.
            Pick(relations, "AttributeComboBox", "primarycontactid");
            Pick(relations, "EntityComboBox", "contact");
            Pick(relations, "LookupFieldComboBox", "fullname");
            Pick(relations, "SourceFieldComboBox", "Name");
            Click(relations, "AddButton");
            Relation r = Assert.Single(rule.Relations);
            Assert.Equal(new[] { "primarycontactid", "contact", "fullname", "Name" },
                new[] { r.CRMFieldName, r.ForeignEntityName, r.ForeignCRMField, r.Txt });
        }

        [Fact]
        public void OwnerPane_OwnerFromSourceColumnOnCreateOnly()
        {
            ImportRule rule = Rule();
            OwnerPane pane = Show(new OwnerPane { Rule = rule });
            // With OwnerType 1 and a source column picked, the owner comes from that column, and
            // the logical-user box is expected to be disabled; OwnerFilter keeps the raw index 1.
            Get<ComboBox>(pane, "OwnerTypeComboBox").SelectedIndex = 1;
            Pick(pane, "OwnerColumnComboBox", "Name");
            Pick(pane, "OwnerFieldComboBox", "domainname");
            Get<ComboBox>(pane, "OwnerFilterComboBox").SelectedIndex = 1;
            Assert.Equal(new object[] { 1, "Name", "domainname", 1 }, new object[] { rule.OwnerType, rule.Owner, rule.OwnerField, rule.OwnerFilter });
            Assert.False(Get<ComboBox>(pane, "LogicalUserComboBox").Enabled);
        }

        [Fact]
        public void PluginPaneAndNewRuleWizards_ConfigureThePlugin()
        {
            ImportRule rule = Rule();
            PluginPane pane = Show(new PluginPane { Rule = rule });
            // The label shows the name the TextFilePlugin reports for itself.
            Assert.Equal("Text file", Get<Label>(pane, "PluginNameLabel").Text);
            Get<TextBox>(pane, "FileNameTextBox").Text = "other.txt";
            Assert.Equal("other.txt", rule.PluginSettings["FileName"]);

            // The wizard offers the plug-ins found in Plugins beside the running program.
            string plugins = Path.Combine(Application.StartupPath, "Plugins");
            // The copy overwrites any earlier one, so repeated runs leave a single TextFile
            // plug-in for the wizard to find.
            Directory.CreateDirectory(plugins);
            File.Copy(typeof(TextFilePlugin).Assembly.Location, Path.Combine(plugins, "GaldeNix.ImportManager.Plugins.TextFile.dll"), true);

            AddRuleWizard wizard = new AddRuleWizard();
            // ShowDialog below blocks this thread, but a WinForms timer ticks through the dialog's
            // own message loop, so every 50 ms the tick handler can drive whichever wizard step is
            // open.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            bool next = false;
            int ticks = 0;
            timer.Tick += delegate
            {
                // A step that never comes closes the dialogs after 10 s rather than hang the run.
                if (++ticks > 200)
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        dialog.Close();
                // When the configuration step appears, the timer stops, enters rows.txt and
                // finishes; that is the file name checked at the end.
                Form configure = Application.OpenForms.OfType<ConfigurePluginWizard>().FirstOrDefault();
                if (configure != null)
                {
                    timer.Stop();
                    Get<TextBox>(configure, "FileNameTextBox").Text = "rows.txt";
                    Click(configure, "FinishButton");
                }
                else if (wizard.Visible && !next)
                {
                    // Set before anything else, so later ticks do not select account and press
                    // Next again while the second step is still opening.
                    next = true;
                    Get<ListView>(wizard, "EntityListView").Items.Cast<ListViewItem>().First(i => ((EntityMetadata)i.Tag).Name == "account").Selected = true;
                    // Next opens the second step modally; the tick returns first, so the timer runs on.
                    wizard.BeginInvoke(new MethodInvoker(() => Click(wizard, "button1")));
                }
            };
            timer.Start();
            // Expected to return OK once both steps are done; the new rule must then carry
            // account, the Text file plug-in and rows.txt.
            Assert.Equal(DialogResult.OK, wizard.ShowDialog());
            Assert.Equal(new object[] { "account", "Text file", "rows.txt" },
                new object[] { wizard.NewRule.ImportObjectTypeName, wizard.NewRule.Plugin.Name, wizard.NewRule.PluginSettings["FileName"] });
        }

        [Fact]
        public void ScheduledTaskPane_RegistersAndRemovesTheTask()
        {
            // A new empty file is put in this variable before the pane is created and before any
            // ScheduledTasks is opened.
            Environment.SetEnvironmentVariable("TASKSCHEDULER_FILE", Path.GetTempFileName());
            // The task is named with the settings prefix followed by the tag; after removal,
            // OpenTask is expected to return null for that name.
            string name = Settings.Default.ScheduledTaskPrefix + "Nightly";
            ScheduledTaskPane pane = Show(new ScheduledTaskPane { ScheduledTaskTag = "Nightly" });
            // Schedule index 1 must register a Daily trigger, and the task's parameters must carry
            // the tag as -ScheduledTask:Nightly.
            Get<ComboBox>(pane, "ScheduleComboBox").SelectedIndex = 1;
            Click(pane, "RegisterButton");
            Task task = new ScheduledTasks().OpenTask(name);
            Assert.Equal(new object[] { "-ScheduledTask:Nightly", TriggerType.Daily }, new object[] { task.Parameters, task.TriggerType });
            Click(pane, "RemoveButton");
            Assert.Null(new ScheduledTasks().OpenTask(name));
        }

        [Fact]
        public void RunImportForm_ImportsTheTrialsRowsAndShowsTheCounts()
        {
            // As at start-up: without a licence file the run is a trial of 10 rows a rule.
            Settings.Default.CrmUrl = _Server.Url;
            string message;
            // The licence check has to pass before the run starts.
            using (ConnectivityTester tester = new ConnectivityTester())
                Assert.True(tester.TestLicense(out message));
            // Twelve rows, "Run import 1;1" up to "Run import 12;12", two more than the trial
            // allows.
            ImportRule rule = Rule(Enumerable.Range(1, 12).Select(i => "Run import " + i + ";" + i).ToArray());
            // Only the Name column is mapped, onto the account's name attribute.
            rule.FieldMappings.Add(new FieldMapping("Name", rule.ImportObject.GetAttribute("name")) { CRMFieldName = "name" });

            RunImportForm form = new RunImportForm { Rules = new ImportRuleSet { Rules = { rule } } };
            form.Show();
            Button close = Get<Button>(form, "CloseButton");
            // Pumps messages while the import runs; the loop treats an enabled Close button as the
            // end of the run and gives up after 60 s.
            for (DateTime end = DateTime.Now.AddSeconds(60); !close.Enabled && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            // Rows Created, Updated, Ignored, Failed, Total; columns the rule's and the run's.
            ListView counts = Get<ListView>(form, "CountsListView");
            // Worked example: 12 rows are read but Created shows 10 in both the rule and run
            // columns, Failed shows 0, and Total shows 10, not 12.
            Assert.Equal(new[] { "10", "10", "0", "10" }, new[] { counts.Items[0].SubItems[1].Text,
                counts.Items[0].SubItems[2].Text, counts.Items[3].SubItems[2].Text, counts.Items[4].SubItems[2].Text });
            form.Close();
            form.Dispose();
        }
    }
}

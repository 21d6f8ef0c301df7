namespace GaldeNix.ImportManager.Studio.BusinessLogic
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using GaldeNix.ImportManager.Core;
    using GaldeNix.ImportManager.Interfaces;

    /// <summary>
    /// Saves rule sets to and loads them from .imc files, XML written by the XmlSerializer.
    /// </summary>
    internal static class PersistenceManager
    {
        /// <summary>
        /// Copies each rule's plug-in settings into their serializable form and writes the rule
        /// set to Path, replacing any file there.
        /// </summary>
        public static void SaveToDisk(ImportRuleSet RuleSet, string Path)
        {
            foreach (ImportRule rule in RuleSet.Rules)
            {
                List<KeyValueProperty> settings = new List<KeyValueProperty>();
                foreach (KeyValuePair<string, string> setting in rule.PluginSettings)
                    settings.Add(new KeyValueProperty(setting.Key, setting.Value));
                rule.SerializablePluginSettings = settings.ToArray();
            }

            using (Stream file = File.Open(Path, FileMode.Create))
            {
                new XmlSerializer(typeof(ImportRuleSet)).Serialize(file, RuleSet);
            }
        }

        /// <summary>
        /// Reads the rule set in Path and makes its rules ready to run: plug-in settings, the CRM
        /// metadata of every mapping, criterion and relation, and a new instance of each rule's
        /// plug-in. A rule whose plug-in is not loaded puts its id in MissingDlls and a line in
        /// MissingFiles, and the rule set must then not be run.
        /// </summary>
        public static ImportRuleSet LoadFromDisk(string Path, out List<string> MissingFiles, out List<string> MissingDlls)
        {
            MissingFiles = new List<string>();
            MissingDlls = new List<string>();

            ImportRuleSet ruleSet;
            using (Stream file = File.OpenRead(Path))
            {
                ruleSet = (ImportRuleSet)new XmlSerializer(typeof(ImportRuleSet)).Deserialize(file);
            }

            foreach (ImportRule rule in ruleSet.Rules)
            {
                rule.PluginSettings = new Dictionary<string, string>();
                if (rule.SerializablePluginSettings != null)
                    foreach (KeyValueProperty setting in rule.SerializablePluginSettings)
                        rule.PluginSettings[setting.Key] = setting.Value;

                // ImportObject was looked up again when ImportObjectTypeName was read.
                foreach (FieldMapping fieldMapping in rule.FieldMappings)
                    fieldMapping.CRM = rule.ImportObject.GetAttribute(fieldMapping.CRMFieldName);
                foreach (MatchCriteria matchCriteria in rule.MatchCriterias)
                    matchCriteria.CRM = rule.ImportObject.GetAttribute(matchCriteria.CRMFieldName);
                foreach (Relation relation in rule.Relations)
                    relation.CRM = rule.ImportObject.GetAttribute(relation.CRMFieldName);

                if (PluginManager.Instance.Plugins.ContainsKey(rule.PluginId))
                {
                    rule.Plugin = (IPlugin)Activator.CreateInstance(PluginManager.Instance[rule.PluginId].GetType());
                    rule.Plugin.ConfigSettings = rule.PluginSettings;
                    rule.Plugin.InitPlugin(PluginHost.Instance);
                }
                else
                {
                    MissingDlls.Add(rule.PluginId.ToString());
                    MissingFiles.Add(string.Format("The datasource plugin {0} of the rule for {1} is not loaded", rule.PluginId, rule.ImportObjectTypeName));
                }
            }

            return ruleSet;
        }
    }
}

/*
 * Interface for settings panes that expose an import rule set.
 */
using GaldeNix.ImportManager.Core;

namespace GaldeNix.ImportManager.Studio.SettingsPanels
{
    public interface ISettingsPane
    {
        ImportRuleSet RuleSet { get; set; }
    }
}

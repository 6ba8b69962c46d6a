using System.Configuration;

namespace OutlookAddIn2010.Properties
{
    /// <summary>
    /// Mono saves a setting still at its default as an empty value, which then replaces the
    /// default (the AES key and IV, the store name...) at the next start; so every setting is
    /// set to its own value before a save.
    /// </summary>
    internal sealed partial class Config
    {
        public Config()
        {
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsProperty property in Properties)
                {
                    this[property.Name] = this[property.Name];
                }
            };
        }
    }
}

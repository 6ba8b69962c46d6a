using System.Configuration;

namespace OutlookAddIn2010.Properties
{
    /// <summary>
    /// Mono saves a setting that was never read as an empty value, which replaces its default
    /// (the AES key and IV, the store name...) from then on; so every setting is read before a save.
    /// </summary>
    internal sealed partial class Config
    {
        public Config()
        {
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsProperty property in Properties)
                {
                    _ = this[property.Name];
                }
            };
        }
    }
}

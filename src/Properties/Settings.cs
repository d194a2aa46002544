using System.Configuration;

namespace QUAMEFEN.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono saves a setting that still holds its default value as an empty value, which
            // reads back as "" at the next start. Giving each such setting its value again makes
            // it saved in full.
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsPropertyValue value in PropertyValues)
                {
                    value.PropertyValue = value.PropertyValue;
                }
            };
        }
    }
}

namespace JalvaVio.Properties
{
    // This class handles specific events of the settings class.
    internal sealed partial class Settings
    {
        public Settings()
        {
            SettingsSaving += Settings_SettingsSaving;
        }

        /// <summary>
        /// Mono's settings provider writes only values assigned in this run, and writes the others
        /// empty; assigning each value to itself before saving keeps them all in user.config.
        /// </summary>
        private void Settings_SettingsSaving(object sender, System.ComponentModel.CancelEventArgs e)
        {
            foreach (System.Configuration.SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
        }
    }
}

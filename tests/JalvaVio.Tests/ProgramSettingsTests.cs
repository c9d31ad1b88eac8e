using System.Linq;
using JalvaVio.Properties;
using JalvaVio.UI.Settings;
using Xunit;

namespace JalvaVio.Tests
{
    /// <summary>
    /// The program's setting defaults that the start and the Settings window rely on.
    /// </summary>
    public class ProgramSettingsTests
    {
        [Fact]
        public void PluginFolderListDefaultIsAListToAddTo()
        {
            // Program.Main adds the base directory and the standard folder to it before the scan;
            // a StringCollection setting without a default value would be null.
            Assert.NotNull(Settings.Default.VAL_DEVICEPLUGINS_DIR_LIST);
        }

        [Fact]
        public void SettingsFormItemsNameOneExistingPageEach()
        {
            Assert.True(SettingFormProvider.LoadAllSettingForms());
            var pages = new[] { "LangSettingForm", "DevicePluginsSettingForm", "LogSettingForm", "AIFuncSettingForm", "ColorSettingForm" };
            Assert.Equal(pages.OrderBy(p => p), SettingFormProvider.SettingFormMap.Keys.OrderBy(k => k));
            Assert.All(SettingFormProvider.SettingFormMap, item => Assert.Equal("JalvaVio.UI.Settings." + item.Key, item.Value.GetType().FullName));

            // An empty list loads no page.
            var items = Settings.Default.SETTINGS_FORM_ITEMS;
            Settings.Default.SETTINGS_FORM_ITEMS = "";
            try
            {
                Assert.False(SettingFormProvider.LoadAllSettingForms());
            }
            finally
            {
                Settings.Default.SETTINGS_FORM_ITEMS = items;
            }
        }
    }
}

/*
 * Caches one settings form per class name in a static map and creates each by reflection on first
 * request. GetSettingForm hands back the cached instance unless it has been disposed, in which
 * case it builds a new one; RemvoeSettingForm closes, disposes and drops an entry.
 * LoadAllSettingForms reads setting keys from SETTINGS_FORM_ITEMS, takes each key's setting value
 * as a class name, and builds those forms ahead of use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using JalvaVio.Properties;
namespace JalvaVio.UI.Settings
{
    using Settings = JalvaVio.Properties.Settings;

    class SettingFormProvider
    {
        /// <summary>
        /// Keyed by the short class name the callers pass, not the full type name.
        /// </summary>
        static Dictionary<string, Form> _settingFormMap = new Dictionary<string, Form>();

        internal static Dictionary<string, Form> SettingFormMap => _settingFormMap;

        /// <summary>
        /// The name must be a type in JalvaVio.UI.Settings in this assembly. Unknown names and
        /// types not derived from Form give null. Example: "LangSettingForm" resolves
        /// JalvaVio.UI.Settings.LangSettingForm.
        /// </summary>
        static Form CreateSettingForm(string formClass)
        {
            var t = System.Reflection.Assembly.GetExecutingAssembly().GetType($"JalvaVio.UI.Settings.{formClass}");
            if (t != null)
            {
                return Activator.CreateInstance(t) as Form;
            }
            else
            {
                return null;
            }
        }

        internal static Form GetSettingForm(string formClass)
        {
            if (_settingFormMap.ContainsKey(formClass))
            {
                // A disposed form cannot be shown again, so its entry is dropped and the recursive
                // call, which now finds no key, creates a fresh one.
                if (_settingFormMap[formClass].IsDisposed)
                {
                    _settingFormMap.Remove(formClass);
                    return GetSettingForm(formClass);
                }
                else
                {
                    return _settingFormMap[formClass];
                }
            }
            else
            {
                var form = CreateSettingForm(formClass);
                // Nulls are not stored, so an unknown name goes through reflection again on each
                // call.
                if (form != null)
                {
                    _settingFormMap.Add(formClass, form);
                }
                return form;
            }
        }
        internal static void RemvoeSettingForm(string formClass)
        {
            if (_settingFormMap.ContainsKey(formClass))
            {
                // Exceptions from any step are swallowed; if Close or Dispose throws, the entry
                // stays in the map.
                try
                {
                    _settingFormMap[formClass].Close();
                    _settingFormMap[formClass].Dispose();
                    _settingFormMap.Remove(formClass);
                }
                catch (Exception)
                {
                }
            }

        }

        internal static bool LoadAllSettingForms()
        {
            var json = string.IsNullOrEmpty(Settings.Default.SETTINGS_FORM_ITEMS) ? "" : Settings.Default.SETTINGS_FORM_ITEMS;
            // Example: "A|B" gives keys A and B; an empty setting gives one empty key, which the
            // loop skips, so the method returns false.
            var settingFormClassKeyArr = json.Split('|');
            if (settingFormClassKeyArr == null || settingFormClassKeyArr.Length == 0)
            {
                return false;
            }
            int successCount = 0;
            foreach (var settingFormClassKey in settingFormClassKeyArr)
            {
                if (!string.IsNullOrEmpty(settingFormClassKey))
                {
                    var formClass = Settings.Default[settingFormClassKey].ToString();
                    if (!string.IsNullOrEmpty(formClass))
                    {
                        GetSettingForm(formClass);
                        // Counted for every non-empty class name, even when no form could be
                        // created.
                        successCount++;
                    }
                }
            }
            return successCount > 0;
        }
    }
}

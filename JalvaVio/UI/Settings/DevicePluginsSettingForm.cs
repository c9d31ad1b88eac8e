/*
 * Edits the folder list kept in the VAL_DEVICEPLUGINS_DIR_LIST setting. Each add or remove changes
 * _devicePluginsDirList, saves it back to settings, and then rebuilds the list box from settings,
 * so the box shows what was saved. The list box is owner-drawn, so its DrawItem handler paints
 * each path's text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.Specialized;
using JalvaVio.Properties;

namespace JalvaVio.UI.Settings
{
    using Settings = JalvaVio.Properties.Settings;

    public partial class DevicePluginsSettingForm : System.Windows.Forms.Form
    {
        public DevicePluginsSettingForm()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Set by RenderDevicePluginsList, so Init must run before AddItem or RemoveItem use it.
        /// </summary>
        private StringCollection _devicePluginsDirList = null;

        private void Init()
        {
            RenderDevicePluginsList();
        }
        private void RenderDevicePluginsList()
        {
            var dirList = Settings.Default.VAL_DEVICEPLUGINS_DIR_LIST;
            // A setting that was never saved reads as null; an empty collection is used instead so
            // later calls have an object, and the first save stores it.
            if (dirList == null)
            {
                dirList = new StringCollection();
            }
            _devicePluginsDirList = dirList;
            // Cleared before refilling so removed paths vanish and kept ones are not listed twice.
            devicePluginPathListBox.Items.Clear();
            if (dirList.Count == 0)
            {
                return;
            }
            foreach (var item in dirList)
            {
                devicePluginPathListBox.Items.Add(item);
            }
        }
        private void AddItem(string newPath)
        {
            if (string.IsNullOrEmpty(newPath))
            {
                return;
            }
            // Duplicates are dropped by case-sensitive string equality, so "Plugins" and "plugins"
            // would both be kept.
            if (_devicePluginsDirList.Contains(newPath))
            {
                return;
            }
            _devicePluginsDirList.Add(newPath);
        }
        private void RemoveItem(string newPath)
        {
            if (string.IsNullOrEmpty(newPath))
            {
                return;
            }
            // Absent paths are ignored; because AddItem blocks duplicates, Remove drops the only
            // match.
            if (!_devicePluginsDirList.Contains(newPath))
            {
                return;
            }
            _devicePluginsDirList.Remove(newPath);
        }
        private void SaveDevicePluginsList()
        {
            Settings.Default.VAL_DEVICEPLUGINS_DIR_LIST = _devicePluginsDirList;
            Settings.Default.Save();
        }
        
        private void addPathButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var path = folderBrowserDialog.SelectedPath;
                // An already listed folder returns here, skipping the save and the re-render.
                if (_devicePluginsDirList.Contains(path))
                {
                    return;
                }
                AddItem(folderBrowserDialog.SelectedPath);
                SaveDevicePluginsList();
                RenderDevicePluginsList();
            }
        }

        private void removePathButton_Click(object sender, EventArgs e)
        {
            // With no selection, nothing is removed or saved.
            if (devicePluginPathListBox.SelectedItem == null)
            {
                return;
            }
            RemoveItem(devicePluginPathListBox.SelectedItem.ToString());
            SaveDevicePluginsList();
            RenderDevicePluginsList();
        }

        private void devicePluginPathListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            // The background and focus are painted first; an index outside Items, such as -1, then
            // gets no text.
            if (e.Index < 0 || e.Index >= devicePluginPathListBox.Items.Count)
            {
                return;
            }
            e.Graphics.DrawString(devicePluginPathListBox.Items[e.Index].ToString(), e.Font, new System.Drawing.SolidBrush(e.ForeColor), e.Bounds);
        }
    }
}

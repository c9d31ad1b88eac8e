namespace JalvaVio.Plugin
{
    /// <summary>
    /// 插件信息（主要用于填充插件菜单项 MenuItem 对象）
    /// </summary>
    public struct PluginInfo
    {
        /// <summary>
        /// Text shown on the plugin's menu item.
        /// </summary>
        public string Name;
        public string AssemblyFileFullPath;
    }
}

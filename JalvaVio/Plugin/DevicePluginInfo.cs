/*
 * Pairs a plugin's name with the full path of its assembly file.
 */
namespace JalvaVio.Plugin
{
    public struct DevicePluginInfo
    {
        public string Name;
        public string AssemblyFileFullPath;
    }
}

namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Actuator of the plug-in's UI class.
    /// </summary>
    public class UIPluginActuator : PluginActuatorBase
    {
        public UIPluginActuator(string assemblyPath) : base(assemblyPath)
        {
        }
    }
}

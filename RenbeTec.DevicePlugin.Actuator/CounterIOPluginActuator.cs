namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Drives the plug-in's CIOMainForm of one counter.
    /// </summary>
    public class CounterIOPluginActuator : DAQFuncActuatorBase
    {
        public CounterIOPluginActuator(string assemblyPath, string module, string board, string platform, string counterID)
            : base(assemblyPath, "CIO", module, board, platform, counterID)
        {
        }
    }
}

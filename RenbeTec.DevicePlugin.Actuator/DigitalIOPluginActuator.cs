using System.Reflection;

namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Drives the plug-in's DIOMainForm, whose start and stop are StartDI and StopDI.
    /// </summary>
    public class DigitalIOPluginActuator : DAQFuncActuatorBase
    {
        public DigitalIOPluginActuator(string assemblyPath, string module, string board, string platform)
            : base(assemblyPath, "DIO", module, board, platform)
        {
        }

        public override void Start()
        {
            InvokeTarget("StartDI", BindingFlags.InvokeMethod, null);
        }

        public override void Stop()
        {
            InvokeTarget("StopDI", BindingFlags.InvokeMethod, null);
        }
    }
}

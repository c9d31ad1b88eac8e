using System;
using System.ComponentModel;
using System.Reflection;

namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Base of the function actuators. Each one builds the plug-in's
    /// "&lt;AssemblyName&gt;.&lt;Function&gt;MainForm" and drives it.
    /// </summary>
    public abstract class DAQFuncActuatorBase : PluginActuatorBase
    {
        private readonly Type _targetType;

        /// <summary>
        /// The plug-in form; the host embeds it.
        /// </summary>
        public object TargetInstance { get; }

        /// <summary>
        /// Forwarded from the plug-in form, raised when its task ends on an error.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> TaskTerminated;

        /// <summary>
        /// The form is built with formArgs; a constructor that throws is passed on to the caller.
        /// </summary>
        protected DAQFuncActuatorBase(string assemblyPath, string function, params object[] formArgs) : base(assemblyPath)
        {
            _targetType = GetPluginType(function + "MainForm");
            TargetInstance = Activator.CreateInstance(_targetType, formArgs);
            ForwardEvent("TaskTerminated", new EventHandler<AsyncCompletedEventArgs>((s, e) => TaskTerminated?.Invoke(s, e)));
        }

        public virtual void Start()
        {
            InvokeTarget("Start", BindingFlags.InvokeMethod, null);
        }

        public virtual void Stop()
        {
            InvokeTarget("Stop", BindingFlags.InvokeMethod, null);
        }

        protected object InvokeTarget(string memberName, BindingFlags invokeAttr, object[] args)
        {
            return Invoke(_targetType, TargetInstance, memberName, invokeAttr, args);
        }

        /// <summary>
        /// Subscribes handler to the form's event of that name, whatever its delegate type.
        /// </summary>
        protected void ForwardEvent(string eventName, Delegate handler)
        {
            var eventInfo = _targetType.GetEvent(eventName);
            eventInfo.AddEventHandler(TargetInstance, Delegate.CreateDelegate(eventInfo.EventHandlerType, handler.Target, handler.Method));
        }
    }
}

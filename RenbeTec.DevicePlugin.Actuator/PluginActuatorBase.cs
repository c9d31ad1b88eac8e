using System;
using System.Reflection;

namespace RenbeTec.DevicePlugin.Actuator
{
    /// <summary>
    /// Loads a device plug-in assembly and calls into it by reflection. The plug-in has no
    /// interface: its types are found by name under the namespace of its assembly name.
    /// </summary>
    public abstract class PluginActuatorBase
    {
        /// <summary>
        /// Raised before each call into the plug-in, after InfoMsg is set.
        /// </summary>
        public event EventHandler BeforeMethodInvoke;

        /// <summary>
        /// Raised when a call into the plug-in throws, after ErrorMsg is set.
        /// </summary>
        public event EventHandler ErrorOccured;

        public string InfoMsg { get; private set; }

        public string ErrorMsg { get; private set; }

        protected Assembly PluginAssembly { get; }

        /// <summary>
        /// Throws when the assembly cannot be loaded; the host catches that and skips the plug-in.
        /// </summary>
        protected PluginActuatorBase(string assemblyPath)
        {
            PluginAssembly = Assembly.LoadFrom(assemblyPath);
        }

        /// <summary>
        /// Gets the plug-in type "&lt;AssemblyName&gt;.&lt;typeName&gt;"; throws when it is missing.
        /// </summary>
        protected Type GetPluginType(string typeName)
        {
            return PluginAssembly.GetType(PluginAssembly.GetName().Name + "." + typeName, true);
        }

        /// <summary>
        /// Calls a public member of the plug-in. Out and ref values are written back into args.
        /// An exception is not passed on: it is reported through ErrorOccured and null is returned.
        /// </summary>
        protected object Invoke(Type type, object target, string memberName, BindingFlags invokeAttr, object[] args)
        {
            InfoMsg = $"Invoke {type.FullName}.{memberName}";
            BeforeMethodInvoke?.Invoke(this, EventArgs.Empty);
            try
            {
                return type.InvokeMember(memberName, invokeAttr | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance, null, target, args);
            }
            catch (Exception ex)
            {
                ErrorMsg = (ex is TargetInvocationException && ex.InnerException != null) ? ex.InnerException.Message : ex.Message;
                ErrorOccured?.Invoke(this, EventArgs.Empty);
                return null;
            }
        }
    }
}

/*
 * Loads the built DAQSim plug-in and drives it through the static DevicePluginManager and the
 * actuator classes: board listing, a duplicate assembly in a subfolder, AI data flow, DIO start
 * and stop calls, and how a throwing plug-in call is reported. The manager is reached only through
 * static calls, so each test that lists plug-ins first calls Config with the folders it wants
 * searched. The other tests build actuators straight from the assembly path.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JalvaVio.Plugin;
using RenbeTec.DevicePlugin.Actuator;
using Xunit;

namespace JalvaVio.Tests
{
    /// <summary>
    /// The actuators driving the built DAQSim plug-in, found in the base directory as the host
    /// finds it.
    /// </summary>
    public class ActuatorTests
    {
        /// <summary>
        /// The copy next to the test assembly; the subfolder test copies this file, and the
        /// actuator tests load it directly.
        /// </summary>
        static readonly string DAQSim = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RenbeTec.DevicePlugin.DAQSim.dll");

        [Fact]
        public void DevicePluginManagerFindsDAQSimInTheBaseDirectoryAndListsItsTwoBoards()
        {
            // Another test here points the manager at a temporary folder, so this test sets the
            // base directory itself before listing.
            DevicePluginManager.Config(new StringCollection { AppDomain.CurrentDomain.BaseDirectory });
            var devices = DevicePluginManager.GetAllDeviceInfos();
            // Only the first three tuple items are compared, in order: one module with boards "0"
            // and "1", both on the Simulation platform.
            Assert.Equal(new[] { ("DAQSim", "0", "Simulation"), ("DAQSim", "1", "Simulation") }, devices.Select(d => (d.Item1, d.Item2, d.Item3)));
            // Every board reports the same five function names in this order.
            Assert.All(devices, d => Assert.Equal(new[] { "AI", "AO", "DIO", "CIO", "DynamicDI" }, d.Item4));
            Assert.Equal(new[] { "0", "1" }, DevicePluginManager.GetDeviceInfoPluginActuator("DAQSim", "1", "Simulation").GetCounterList("DAQSim"));
            // TargetInstance is the plug-in object behind the actuator; only its type name is
            // checked.
            Assert.Equal("DIOMainForm", DevicePluginManager.GetDigitalIOPluginActuator("DAQSim", "1", "Simulation").TargetInstance.GetType().Name);
        }

        [Fact]
        public void APlugInOfTheSameNameInASubfolderIsIgnoredWithAWarning()
        {
            // A GUID in "N" format gives a fresh folder name on each run, so no earlier copies are
            // found.
            var root = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.Copy(DAQSim, Path.Combine(root, "RenbeTec.DevicePlugin.DAQSim.dll"));
            File.Copy(DAQSim, Path.Combine(root, "sub", "RenbeTec.DevicePlugin.DAQSim.dll"));
            // The warning is modal; its loop runs this timer, which closes it.
            bool warned = false;
            // A Windows Forms timer ticks on the UI message loop, and the modal box pumps that
            // loop, so Tick runs while Config is blocked.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Warning");
                // The |= keeps warned true once the box has been seen, even if later ticks find
                // nothing.
                warned |= box != null;
                box?.Close();
            };
            timer.Start();
            DevicePluginManager.Config(new StringCollection { root });
            var plugins = DevicePluginManager.GetPlugins();
            // The timer and folder are cleaned up before the asserts, so a failing assert still
            // leaves nothing behind.
            timer.Dispose();
            Directory.Delete(root, true);

            // Assert.Single fails unless exactly one plug-in was kept; it must be the top-level
            // copy, not the one in "sub".
            Assert.Equal(Path.Combine(root, "RenbeTec.DevicePlugin.DAQSim.dll"), Assert.Single(plugins).AssemblyFileFullPath);
            Assert.True(warned);
        }

        [Fact]
        public void AIRaisesSamplingInformationChangedOnStartAndStopEndsTheFlow()
        {
            var actuator = new AnalogInputPluginActuator(DAQSim, "DAQSim", "0", "Simulation");
            ((ComboBox)((Form)actuator.TargetInstance).Controls.Find("cbMode", true)[0]).SelectedItem = "Continuous";
            var queue = new ConcurrentQueue<double[,]>();
            var informed = new ManualResetEventSlim();
            actuator.SamplingInformationChanged += (s, e) => informed.Set();
            // The queue is set before Start so the first block has somewhere to go.
            actuator.DataQueue = queue;

            actuator.Start();
            Assert.True(informed.Wait(5000));
            // More than one block shows that Continuous mode keeps sampling.
            Assert.True(SpinWait.SpinUntil(() => queue.Count > 1, 5000));
            actuator.Stop();
            // The first wait lets a block already in flight arrive; the queue is drained, and
            // after the second wait it must still be empty.
            Thread.Sleep(500);
            while (queue.TryDequeue(out _)) { }
            Thread.Sleep(500);
            Assert.True(queue.IsEmpty);
        }

        [Fact]
        public void DIOStartAndStopReachStartDIAndStopDI()
        {
            var actuator = new DigitalIOPluginActuator(DAQSim, "DAQSim", "0", "Simulation");
            var calls = new ConcurrentQueue<string>();
            // Each handler reads the message when the event fires, so any error would join the
            // sequence and break the equality below.
            actuator.BeforeMethodInvoke += (s, e) => calls.Enqueue(actuator.InfoMsg);
            actuator.ErrorOccured += (s, e) => calls.Enqueue(actuator.ErrorMsg);
            actuator.Start();
            // A second start while the first is running restarts it without an error.
            actuator.Start();
            actuator.Stop();
            Assert.Equal(new[] { "Invoke RenbeTec.DevicePlugin.DAQSim.DIOMainForm.StartDI", "Invoke RenbeTec.DevicePlugin.DAQSim.DIOMainForm.StartDI", "Invoke RenbeTec.DevicePlugin.DAQSim.DIOMainForm.StopDI" }, calls);
        }

        [Fact]
        public void APlugInCallThatThrowsRaisesErrorOccuredWithItsMessage()
        {
            // Only the assembly path is given; the module is passed with each call.
            var actuator = new DeviceInfoPluginActuator(DAQSim);
            string error = null;
            actuator.ErrorOccured += (s, e) => error = actuator.ErrorMsg;
            Assert.Equal(new[] { "0", "1" }, actuator.GetCounterList("DAQSim"));
            // A valid module returns its counters and raises no error.
            Assert.Null(error);
            // The plug-in looks the module up in a dictionary, which refuses a null key.
            Assert.Null(actuator.GetCounterList(null));
            // The call returns null instead of throwing, and the error text equals the framework's
            // message for a null "key" argument.
            Assert.Equal(new ArgumentNullException("key").Message, error);
        }
    }
}

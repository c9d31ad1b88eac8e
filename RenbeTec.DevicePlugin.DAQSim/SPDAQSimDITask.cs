/*
 * Adapts the simulated DI task to SPDITaskBase, sharing one raw task per device name through a
 * static table. Start, Stop and single-point reads swallow exceptions, while block reads pass them
 * through. Block reads size their request from the raw task's paced available-sample count.
 */
using RenbeTec.DevicePlugin.Common;
using System.Collections.Concurrent;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public class SPDAQSimDITask : SPDITaskBase
    {
        public SPDAQSimDITask(string DeviceName)
        {
            this.DeviceName = DeviceName;
            // A second wrapper with the same name reuses the stored raw task, including its
            // channels and started state.
            if (_instance.ContainsKey(DeviceName))
            {
                DIRawTask = _instance[DeviceName];
                return;
            }
            DIRawTask = new DAQSimDITask(DeviceName);
            _instance[DeviceName] = DIRawTask;
        }
        /// <summary>
        /// Only the port is recorded; line numbers are ignored, so each call adds one channel.
        /// </summary>
        public override void AddChannel(int portNum, int[] lineNum)
        {
            DIRawTask.AddChannel(portNum);
        }
        public override void ReadSinglePoint(ref bool[] buf)
        {
            try
            {
                DIRawTask.ReadSinglePoint(ref buf);
            }
            catch
            {
            }
        }
        /// <summary>
        /// An empty bit array leaves the channels unchanged. Otherwise the port, or -1 for all, is
        /// removed regardless of the bit values.
        /// </summary>
        public override void RemoveChannel(int portNum, int[] bitNum)
        {
            if (bitNum.Length == 0)
            {
                return;
            }
            else
            {
                DIRawTask.RemoveChannel(portNum);
                return;
            }
        }
        public override void Start()
        {
            if (this.DIRawTask == null)
            {
                return;
            }
            try
            {
                DIRawTask.Start();
                // IsStart is set only when the raw Start completes without throwing.
                IsStart = true;
            }
            catch
            {

            }
        }
        public override void Stop()
        {
            if (this.DIRawTask == null)
            {
                return;
            }
            try
            {
                DIRawTask.Stop();
                IsStart = false;
            }
            catch
            {

            }
        }
        public override void ReadData(ref byte[] buf, int timeOut = 10000)
        {
            // Reading the available count may open a new pacing window. The raw read then clears
            // it, so each window yields one positive count.
            DIRawTask.ReadData(ref buf, (uint)this.GetAvailableSamples(), timeOut);
        }
        public override void ReadData(ref byte[,] buf, int timeOut = 10000)
        {
            DIRawTask.ReadData(ref buf, (uint)this.GetAvailableSamples(), timeOut);
        }
        public override ulong GetAvailableSamples()
        {
            return DIRawTask.AvailableSamples;
        }

        public override string GetMode()
        {
            return DIRawTask.Mode.ToString();
        }

        public override int GetSamplesToAcquire()
        {
            return DIRawTask.SamplesToAcquire;
        }

        public DAQSimDITask DIRawTask { get; private set; }
        private static ConcurrentDictionary<string, DAQSimDITask> _instance = new ConcurrentDictionary<string, DAQSimDITask>();
        private bool isDaqRunning;
        public bool IsDaqRunning
        {
            get
            {
                return this.isDaqRunning;
            }
            set
            {
                this.isDaqRunning = value;
            }
        }
        public string DeviceName { get; set; } = "";

    }
}

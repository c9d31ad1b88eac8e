/*
 * Keeps the simulated digital-output channel list, one entry per port number, and a started flag
 * that gates single-point writes.
 */
using System.Collections.Generic;

namespace RenbeTec.DevicePlugin.DAQSim
{
    public sealed class DOChannel
    {
        /// <summary>
        /// The internal constructor means channels are created through AddChannel in this assembly.
        /// </summary>
        internal DOChannel(int portNum)
        {
            this.PortNum = portNum;
        }
        public int PortNum { get; set; }
    }
    public sealed class DAQSimDOTask
    {
        bool _isStart = false;
        /// <summary>
        /// boardNum is not stored; each task starts with an empty channel list.
        /// </summary>
        public DAQSimDOTask(object boardNum)
        {
            this.Channels = new List<DOChannel>();
        }
        public void AddChannel(int portNum)
        {
            this.Channels.Add(new DOChannel(portNum));
        }
        public void WriteSinglePoint(bool[] buf)
        {
            // Writes made before Start return immediately.
            if(!_isStart)
            {
                return;
            }
            var length = buf.Length;
            var size = this.Channels.Count;
        }
        /// <summary>
        /// -1 clears every channel; any other value removes all channels with that port, duplicates
        /// included.
        /// </summary>
        public void RemoveChannel(int portNum)
        {
            if (portNum == -1)
            {
                this.Channels.Clear();
                return;
            }
            this.Channels.RemoveAll(t => t.PortNum == portNum);
        }
        public void Start()
        {
            _isStart = true;
        }
        public void Stop()
        {
            _isStart = false;
        }
        public List<DOChannel> Channels { get; }
    }
}

using RenbeTec.DevicePlugin.Common;

namespace RenbeTec.DevicePlugin.DAQSim
{
    /// <summary>
    /// Wraps a simulated DO task for SPDOTaskBase. Unlike the DI wrapper, each wrapper creates its
    /// own raw task. IsStart guards Start and Stop, so repeated calls do nothing, and a write
    /// starts the task if needed.
    /// </summary>
    public class SPDAQSimDOTask : SPDOTaskBase
    {
        public DAQSimDOTask DORawTask {  get; private set; }
        public SPDAQSimDOTask(object boardNum) 
        {
            DORawTask = new DAQSimDOTask(boardNum);
        }
        public override void AddChannel(int portNum, int[] lineNum)
        {
            DORawTask.AddChannel(portNum);
        }
        /// <summary>
        /// An empty bit array leaves channels unchanged; otherwise removal is by port, or all with
        /// -1.
        /// </summary>
        public override void RemoveChannel(int portNum, int[] bitNum)
        {
            if (bitNum.Length == 0)
            {
                return;
            }
            else
            {
                DORawTask.RemoveChannel(portNum);
                return;
            }
        }
        public override void Start()
        {
            if (DORawTask != null)
            {
                if (!IsStart)
                {
                    DORawTask.Start();
                    IsStart = true;
                }
            }
        }
        public override void Stop()
        {
            if (DORawTask != null)
            {
                if (IsStart)
                {
                    DORawTask.Stop();
                    IsStart = false;
                }
            }
        }
        public override void WriteSinglePoint(bool[] buf)
        {
            // Writing before Start starts the raw task, so a write is not dropped by the raw
            // task's started check.
            if (!IsStart)
            {
                DORawTask.Start();
                IsStart = true;
            }
            DORawTask.WriteSinglePoint(buf);
        }
    }
}

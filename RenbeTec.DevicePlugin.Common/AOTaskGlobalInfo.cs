/*
 * Keeps one shared record per device name for an analog-output task. GetInstance creates or
 * returns the record, and callers store the task and its channel list on it. The read-only rate
 * and sample-count properties ask that task and fall back to 0 while no task is set. The two flags
 * are plain fields that callers set and read.
 */
using System.Collections.Concurrent;

namespace RenbeTec.DevicePlugin.Common
{
    public class AOTaskGlobalInfo
    {
        private bool isDaqRunning = false;
        private bool isDaqReady = false;

        private static ConcurrentDictionary<string, AOTaskGlobalInfo> _instance = new ConcurrentDictionary<string, AOTaskGlobalInfo>();
        /// <summary>
        /// Task对象
        /// </summary>
        public SPAOTaskBase AOTask { get; set; }
        /// <summary>
        /// 创建task的通道列表，eg:AO15,...
        /// </summary>
        public int[] Channels { get; set; }
        private string _deviceName;

        public static AOTaskGlobalInfo  GetInstance(string deviceName)
        {
            lock (_instance) 
            {
                // The lock makes the check and the insert one step, so two threads asking for a
                // new name get the same record.
                if (!_instance.ContainsKey(deviceName))
                {
                    _instance[deviceName] = new AOTaskGlobalInfo(deviceName);
                }
                return _instance[deviceName];
            }
        }

        private AOTaskGlobalInfo(string deviceName)
        {
            AOTask = null;
            _deviceName = deviceName;
        }
        /// <summary>
        /// 获取设备采样时钟频率
        /// </summary>
        public int SampleRate
        {
            // A null AOTask gives 0 here rather than throwing.
            get { return (int)(AOTask?.GetUpdateRate() ?? 0); }
        }
        /// <summary>
        /// 需要AO采样输出的点数
        /// </summary>
        public int SampleToAcquire { get {return AOTask?.GetSamplesToUpdate()??0; } }
        /// <summary>
        /// 表明task是否已经开始
        /// </summary>
        public bool IsDaqRunning { get => isDaqRunning; set => isDaqRunning = value; }
        /// <summary>
        /// 表明plugin是否已经准备好数据
        /// </summary>
        public bool IsDaqReady { get => isDaqReady; set => isDaqReady = value; }
    }
}
